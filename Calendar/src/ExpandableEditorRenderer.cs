using LordeZo;
using LordeZo.XF;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using NativeColor = UIKit.UIColor;

[assembly: ExportRenderer(typeof(Editor), typeof(Calendar.ExpandableEditorRenderer))]

namespace Calendar
{
	/// <summary>
	/// The text view an ExpandableEditorRenderer shows; no members of its own.
	/// </summary>
	public class MyTextView : UITextView
	{
	}

	public class MyDelegate : UITextViewDelegate
	{
	}

	/// <summary>
	/// An editor renderer over a MyTextView.
	/// </summary>
	public class ExpandableEditorRenderer : EditorRenderer
	{
		protected override UITextView CreateNativeControl() => new MyTextView();
	}
}
