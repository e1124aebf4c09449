using LordeZo;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;

namespace Calendar
{
	/// <summary>
	/// A box renderer with no overrides of its own.
	/// </summary>
	public class BoxViewKeyboardHeightRenderer : BoxRenderer
	{
	}
}
