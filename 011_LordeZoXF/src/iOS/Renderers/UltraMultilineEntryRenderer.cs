using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the multi-line Ultra entry (UltraEditor).
	/// </summary>
	public class UltraMultilineEntryRenderer : EditorRenderer
	{
	}
}
