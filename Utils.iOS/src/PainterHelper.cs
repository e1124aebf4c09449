/*
 * Draws into a Core Graphics context for shared drawing code: text in a white-filled box, rounded
 * rectangles with an optional border, text in a circle, and bundle images through a cache.
 * PaintCircledText measures the text, makes a square around it and hands that square to
 * PaintRoundRect with a radius of half its side. PaintRoundRect builds its outline from four
 * corner arcs. It fills that path, then adds the same arcs again and strokes them when the border
 * width is positive.
 */
using System.Collections.Generic;
using LordeZo;
using CoreGraphics;
using Foundation;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.PainterHelper))]

namespace Utils
{
    public class PainterHelper : IPainterHelper
    {
        [iOS.InsertLineNumbers]
        public void PaintString(CGContext ctx, CGRect rect, UIFont font, UIKit.UIColor textColor, 
            string text, bool wordWrap = true)
        {
            // Truncation is always on. Wrapping adds UsesLineFragmentOrigin, which lets the text
            // run over several lines inside rect; without it the text is drawn as one line.
            NSStringDrawingOptions options = NSStringDrawingOptions.TruncatesLastVisibleLine;
            
            if (wordWrap == true)
            {
                options |= NSStringDrawingOptions.UsesLineFragmentOrigin;
            }
            
            #pragma warning disable CA1416 
            UIStringAttributes stringAttributes = new UIStringAttributes {
                    ForegroundColor = textColor,
                    Font = font,
                };
            #pragma warning restore CA1416
            
            // The rect is filled white before drawing, so whatever was beneath is covered
            // regardless of the text colour.
            ctx.SetFillColor(UIColor.White.CGColor);
            ctx.FillRect(rect);
            
            #pragma warning disable CA2022
            new NSString(text).DrawString(rect, options, stringAttributes, null);
            #pragma warning restore CA2022
        }
        
        [iOS.InsertLineNumbers]
        public void PaintRoundRect(CGContext ctx, LineStyle style, CGRect rect, 
            float borderWidth, UIKit.UIColor backgroundColor, UIKit.UIColor borderColor, 
            bool leftEndSquare, bool rightEndSquare, float radius)
        {
            float x = (float)rect.Left;
            float y = (float)rect.Top;
            float width = (float)rect.Width;
            float height = (float)rect.Height;
            float w,h;
            
            float endRadius, sideRadius, diameter;
            
            // diameter is used only to decide whether the box is large enough, and how much to
            // shrink it.
            diameter = 2 * radius;
            
            endRadius = radius;
            sideRadius = radius;
            // A corner radius of 0 makes each arc collapse to its centre point, so the path meets
            // at square corners.
            if (leftEndSquare == true) { endRadius = 0; }
            if (rightEndSquare == true) { endRadius = 0; }
            w = width;
            h = height;
            
            float offset;

            // CentreToInside gives a negative offset, which later shrinks the box by the border
            // width; the other styles grow it by the same amount.
            if (style == LineStyle.CentreToInside)
            {
                offset = -0.5f * borderWidth;

                // For example, with radius 5, diameter 10 and width 30, 30 > 20, so x moves 5
                // and w = 20: the shape loses a radius on each side.
                if (width > (2 * diameter)) { x += radius; w -= diameter; }
                else { w -= radius; }

                // The same test as for width: a box taller than two diameters moves down one
                // radius and loses a diameter of height.
                if (height > (2 * diameter)) { y += radius; h -= diameter; }
                else { h -= radius; }
            }
            
            else if (style == LineStyle.CentreToOutside)
            {
                offset = 0.5f * borderWidth;
                
                // When the box is small, CentreToOutside removes a whole diameter, where
                // CentreToInside removes one radius.
                if (width > (2 * diameter)) { x += radius; w -= diameter; }
                else { w -= diameter; }
                
                if (height > (2 * diameter)) { y += radius; h -= diameter; }
                else { h -= diameter; }
            }
            
            else
            {
                offset = 0.5f * borderWidth;
                
                // Any other style, Solid included, lands here. For example, with radius 5 and
                // width 16, 16 is not greater than 20, so x stays and w becomes 6; with a border
                // of 2, the offset of 1 then gives x minus 1 and w 8.
                if (width > (2 * diameter)) { x += radius; w -= diameter; }
                else { w -= 2 * radius; }

                if (height > (2 * diameter)) { y += radius; h -= diameter; }
                else { h -= 2 * radius; }
            }
            
            // Half the border width is applied on each side, so w and h change by the whole border
            // width.
            x -= offset;
            y -= offset;
            w += 2 * offset;
            h += 2 * offset;

            ctx.SetFillColor(backgroundColor.CGColor);

            // Each angle is converted from degrees to radians by multiplying by pi/180. AddArc
            // joins each arc to the previous point with a straight line, which forms the sides,
            // and the four arcs together go once around.
            ctx.AddArc(x + w - endRadius, y + h - endRadius, endRadius, 0.0f * 0.0174532925f, 90.0f * 0.0174532925f, false); // Botton right (Round)
            ctx.AddArc(x + endRadius, y + h - endRadius, endRadius, 90.0f * 0.0174532925f, 180.0f * 0.0174532925f, false); // Bottom Left (Round)
            ctx.AddArc(x + endRadius, y + endRadius, endRadius, 180.0f * 0.0174532925f, 270.0f * 0.0174532925f, false); // Top left (Round)
            ctx.AddArc(x + w - endRadius, y + endRadius, endRadius, 270.0f * 0.0174532925f, 0.0f * 0.0174532925f, false); // Top right (Round)

            // FillPath uses up the current path, so the arcs are added again below for the border.
            ctx.FillPath();


            if (borderWidth > 0)
            {
                ctx.SetStrokeColor(borderColor.CGColor);
                ctx.SetLineWidth(borderWidth);

                ctx.AddArc(x + w - endRadius, y + h - endRadius, endRadius, 0.0f * 0.0174532925f, 90.0f * 0.0174532925f, false); // Botton right (Round)
                ctx.AddArc(x + endRadius, y + h - endRadius, endRadius, 90.0f * 0.0174532925f, 180.0f * 0.0174532925f, false); // Bottom Left (Round)
                ctx.AddArc(x + endRadius, y + endRadius, endRadius, 180.0f * 0.0174532925f, 270.0f * 0.0174532925f, false); // Top left (Round)
                ctx.AddArc(x + w - endRadius, y + endRadius, endRadius, 270.0f * 0.0174532925f, 0.0f * 0.0174532925f, false); // Top right (Round)

                // ClosePath draws the last side, from the top-right arc back to the start, before
                // stroking.
                ctx.ClosePath();
                ctx.DrawPath(CGPathDrawingMode.Stroke);
            }
        }

        /// <summary>
        /// Paints the text in a circle centred on location, just large enough to hold it.
        /// </summary>
        public CGRect PaintCircledText(CGContext ctx, CGPoint location, float borderWidth, UIFont font,
            UIKit.UIColor backgroundColor, UIKit.UIColor borderColor, UIKit.UIColor textColor, string text)
        {
            var attributes = new UIStringAttributes { ForegroundColor = textColor, Font = font };
            var size = new NSString(text).GetSizeUsingAttributes(attributes);
            // The circle is as wide as the larger text side plus a border on each side. For text
            // 20 wide and 14 high with border 2, the diameter is 24 and rect starts 12 left of and
            // 12 above location.
            var diameter = (float)System.Math.Max(size.Width, size.Height) + 2 * borderWidth;
            var rect = new CGRect(location.X - diameter / 2, location.Y - diameter / 2, diameter, diameter);

            PaintRoundRect(ctx, LineStyle.Solid, rect, borderWidth, backgroundColor, borderColor, false, false, diameter / 2);
            // The text box is centred in the square: with the numbers above, it starts 2 in from
            // the left and 5 down from the top.
            new NSString(text).DrawString(new CGRect(rect.X + (diameter - size.Width) / 2, rect.Y + (diameter - size.Height) / 2, size.Width, size.Height), attributes);
            // The square the circle was fitted to is returned to the caller.
            return rect;
        }

        /// <summary>
        /// Draws the named icon into rect; each icon file is loaded once and kept in the cache.
        /// </summary>
        public void DrawEventIcon(CGContext ctx, string name, Dictionary<string, UIImage> cache, CGRect rect)
        {
            // A name the bundle cannot resolve is cached as null too, so it isn't looked up again;
            // image?.Draw then draws nothing.
            if (!cache.TryGetValue(name, out var image))
                cache[name] = image = UIImage.FromBundle(name);

            // Pushing ctx makes it the current UIKit context, which UIImage.Draw draws into;
            // popping restores the previous one.
            UIGraphics.PushContext(ctx);
            image?.Draw(rect);
            UIGraphics.PopContext();
        }
    }
}
