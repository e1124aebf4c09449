using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of UltraEntry.
	/// </summary>
	public class UltraEntryRenderer : EntryRenderer
	{
	}
}
