using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportCell(typeof(ImageCell), typeof(LordeZo.XF.iOS.Renderers.TroubleshootingImageCellRenderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Image cell renderer used while troubleshooting cells.
	/// </summary>
	public class TroubleshootingImageCellRenderer : ImageCellRenderer
	{
	}
}
