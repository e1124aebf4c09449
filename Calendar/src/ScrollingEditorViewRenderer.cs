using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;

[assembly: ExportRenderer(typeof(Calendar.ScrollingEditor), typeof(Calendar.ScrollingEditorViewRenderer))]

namespace Calendar
{
    /// <summary>
    /// Renderer for the custom control the scrolling editor uses for iOS
    /// </summary>
    public class ScrollingEditorViewRenderer : ViewRenderer<ScrollingEditor, UITextView>
    {
        protected override UITextView CreateNativeControl() => new UITextView { Text = Element.Text };

        /// <summary>
        /// Shows a text view for the element, and moves the handler from the old element to the
        /// new one, so a replaced element stops updating this control.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<ScrollingEditor> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= SetText;
            }

            if (e.NewElement != null)
            {
                if (Control == null)
                    SetNativeControl(CreateNativeControl());
                e.NewElement.PropertyChanged += SetText;
            }
        }

        /// <summary>
        /// Copies the text on any property change, not only on Text.
        /// </summary>
        private void SetText(object sender, EventArgs e)
        {
            if (Control != null && Element != null)
            {
                Control.Text = Element.Text;
            }
        }
    }
}
