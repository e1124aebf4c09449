/*
 * Shows a MultilineEditorView as a native UITextView, setting its text when the control is created
 * and copying the element's text across again on each matching property change.
 */
using LordeZo;
using Calendar;
using CoreGraphics;
using UIKit;
using Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Calendar.MultilineEditorView), typeof(Calendar.MultilineEditorRenderer))]

namespace Calendar
{
	/// <summary>
	/// Maps MultilineEditorView onto a native UITextView.
	/// </summary>
	public class MultilineEditorRenderer : ViewRenderer<MultilineEditorView, UITextView>
	{
		protected override UITextView CreateNativeControl() => new UITextView { Text = Element.Text };

		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only a change whose name matches Editor's Text property reaches the control; the
			// base call above handles the rest.
			if (e.PropertyName == Editor.TextProperty.PropertyName)
				Control.Text = Element.Text;
		}
	}
}
