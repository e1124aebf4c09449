using LordeZo;
using Calendar;
using CoreGraphics;
using UIKit;
using Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
	/// <summary>
	/// Maps MultilineEditorView onto a native UITextView.
	/// </summary>
	public class MultilineEditorRenderer : ViewRenderer<MultilineEditorView, UITextView>
	{
	}
}
