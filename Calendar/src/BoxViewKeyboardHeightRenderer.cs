/*
 * Registered through ExportRenderer as the iOS renderer for UltraKeyboardBackground, and adds
 * nothing to what BoxRenderer draws.
 */
using LordeZo;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(LordeZo.XF.Controls.UltraControls.UltraKeyboardBackground), typeof(Calendar.BoxViewKeyboardHeightRenderer))]

namespace Calendar
{
	public class BoxViewKeyboardHeightRenderer : BoxRenderer
	{
	}
}
