/*
 * Declares Core Graphics painting helpers for text, rounded rectangles, circled text and event
 * icons, with LineStyle choosing how a border is drawn.
 */
using System.Collections.Generic;
using CoreGraphics;
using Foundation;
using UIKit;


namespace Utils
{
    public enum LineStyle
    {
        Solid,
        Dash,
        CentreToInside,
        CentreToOutside
    }

    public interface IPainterHelper
    {
        /// <summary>
        /// Word wrapping is on unless wordWrap is passed as false.
        /// </summary>
        void PaintString(CGContext ctx, CGRect rect, UIFont font, UIColor textColor, string text, bool wordWrap = true);
        void PaintRoundRect(CGContext ctx, LineStyle style, CGRect rect, float borderWidth, UIColor backgroundColor, UIColor borderColor, bool leftEndSquare, bool rightEndSquare, float radius);
        /// <summary>
        /// Unlike the other painters it returns a CGRect.
        /// </summary>
        CGRect PaintCircledText(CGContext ctx, CGPoint location, float borderWidth, UIFont font, UIColor backgroundColor, UIColor borderColor, UIColor textColor, string text);
        /// <summary>
        /// The caller owns the cache, a map from name to UIImage handed in on each call.
        /// </summary>
        void DrawEventIcon(CGContext ctx, string name, Dictionary<string, UIImage> cache, CGRect rect);
    }
}
