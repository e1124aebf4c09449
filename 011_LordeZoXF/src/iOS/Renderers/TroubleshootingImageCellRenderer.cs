using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Image cell renderer used while troubleshooting cells.
	/// </summary>
	public class TroubleshootingImageCellRenderer : ImageCellRenderer
	{
	}
}
