/*
 * Draws text in a given font at a point. The array form joins its strings with a comma and space
 * and hands the result to the string form. The string form measures the text with the font before
 * drawing it into a rectangle at x, y.
 */
using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace Utils
{
    public static class UIFontExtensions
    {
        [iOS.InsertLineNumbers]
        public static void DrawText(this UIFont font, string[] strings, nfloat x, nfloat y, nfloat width = default(nfloat), nfloat height = default(nfloat))
        {
            #pragma warning disable CA1416
            // An empty array joins to an empty string, which draws nothing visible.
            DrawText(font, string.Join(", ", strings), x, y, width, height);
            #pragma warning restore CA1416
        }

        /// <summary>
        /// A zero width or height, the defaults, takes the text's own width or height.
        /// </summary>
        [iOS.InsertLineNumbers]
        public static void DrawText(this UIFont font, string text, nfloat x, nfloat y, nfloat width = default(nfloat), nfloat height = default(nfloat))
        {
            UIStringAttributes stringAttributes = new UIStringAttributes
            {
                Font = font,
            };

            // Only the font is set, so the text is drawn in the default foreground colour of the
            // string attributes.
            var size = new NSString(text).GetSizeUsingAttributes(stringAttributes);
            #pragma warning disable CA2022
            // For text measuring 50 by 12 drawn with width 0 and height 30, the box is 50 wide and
            // 30 high.
            new NSString(text).DrawString(new CoreGraphics.CGRect(x, y, width == 0 ? size.Width : width, height == 0 ? size.Height : height), stringAttributes);
            #pragma warning restore CA2022
        }
    }
}
