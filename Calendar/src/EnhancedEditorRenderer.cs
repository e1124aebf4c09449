/*
 * An EditorRenderer subclass that adds no members, so it behaves as its base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LordeZo;
using LordeZo.XF;
using Utils;
using CoreGraphics;
using UIKit;
using Calendar;

namespace Calendar
{
	public class EnhancedEditorRenderer : EditorRenderer
	{
	}
}
