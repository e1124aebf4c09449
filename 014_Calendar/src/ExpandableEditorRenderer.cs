using LordeZo;
using LordeZo.XF;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using NativeColor = UIKit.UIColor;

namespace Calendar
{
	/// <summary>
	/// A UITextView subclass with no members of its own.
	/// </summary>
	public class MyTextView : UITextView
	{
	}

	public class MyDelegate : UITextViewDelegate
	{
	}

	/// <summary>
	/// An editor renderer with no overrides of its own.
	/// </summary>
	public class ExpandableEditorRenderer : EditorRenderer
	{
	}
}
