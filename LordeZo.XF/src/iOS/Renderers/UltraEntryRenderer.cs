using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(LordeZo.XF.Controls.UltraControls.UltraEntry), typeof(LordeZo.XF.iOS.Renderers.UltraEntryRenderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of UltraEntry.
	/// </summary>
	public class UltraEntryRenderer : EntryRenderer
	{
	}
}
