using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the third version of the Ultra buttons.
	/// </summary>
	public class UltraButtonV3Renderer : ButtonRenderer
	{
	}
}
