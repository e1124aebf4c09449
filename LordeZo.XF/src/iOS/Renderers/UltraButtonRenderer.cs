using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the Ultra buttons.
	/// </summary>
	public class UltraButtonRenderer : ButtonRenderer
	{
	}
}
