/*
 * Declares the drawing callback signature: a Core Graphics context and a Rect.
 */
using Foundation;
using CoreGraphics;
using UIKit;

namespace Utils
{
    public delegate void OnDrawEventHandler(CGContext ctx, Rect rect);
}
