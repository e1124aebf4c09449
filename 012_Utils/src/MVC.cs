using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
    /// <summary>
    /// Returns the view to show for the given page index.
    /// </summary>
    public delegate UIView AddPageEventHandler(object sender, CGRect bounds, int page);
    public delegate void ReloadPageEventHandler(object sender, UIView view, int page);


    /// <summary>
    /// Any leaves the placement open; the others name a side.
    /// </summary>
    public enum PreferredLayout
    {
        Any,
        Left,
        Down,
        Right,
        Up
    }
}
