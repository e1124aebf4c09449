/*
 * Lists four arrow directions, Left, Down, Right and Up, valued 0 to 3.
 */
using CoreGraphics;
using UIKit;
using CoreAnimation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;


namespace Utils
{
    enum ArrowDirection
    {
        Left,
        Down,
        Right,
        Up
    }
}
