/*
 * Applies a Xamarin.Forms label's underline and strikethrough flags to the native label's
 * attributed text on iOS. It does so again whenever a formatted-text span raises a property
 * change.
 */
using System;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Label = Xamarin.Forms.Label;

[assembly: ExportRenderer(typeof(Utils.EnhancedLabel), typeof(Calendar.Renderers.NewLabelRenderer))]

namespace Calendar.Renderers
{
    public class NewLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (Element == null)
            {
                return;
            }

            // Handlers are attached to the spans present at element change. Spans added later do
            // not trigger a refresh.
            if (e.NewElement.FormattedText != null)
            {
                foreach (var span in e.NewElement.FormattedText.Spans)
                {
                    span.PropertyChanged += (sender, args) => UpdateTextDecorations();
                }
            }

            UpdateTextDecorations();
        }

        private void UpdateTextDecorations()
        {
            var textDecorationList = new UIStringAttributes();
            if (Element != null && Control != null)
            {
                if (Element.TextDecorations.HasFlag(TextDecorations.Underline))
                {
                    textDecorationList.UnderlineStyle = NSUnderlineStyle.Single;
                }

                if (Element.TextDecorations.HasFlag(TextDecorations.Strikethrough))
                {
                    textDecorationList.StrikethroughStyle = NSUnderlineStyle.Single;
                }

                // With formatted text, the existing attributed string keeps its span styling and
                // only gains the decorations. Otherwise the plain text is wrapped fresh, and a
                // null Text becomes an empty string with a zero-length range.
                var attributedText = Element.FormattedText != null && Control.AttributedText != null
                    ? new NSMutableAttributedString(Control.AttributedText)
                    : new NSMutableAttributedString(Control.Text ?? string.Empty);
                // Decorations cover the whole string. With neither flag set, the attribute set is
                // empty and the text is reassigned unchanged.
                attributedText.AddAttributes(textDecorationList, new NSRange(0, attributedText.Length));
                Control.AttributedText = attributedText;
            }
        }
    }
}
