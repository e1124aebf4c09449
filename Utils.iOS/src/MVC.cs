using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
    /// <summary>
    /// Sets e.Page to the view to show for page e.NewPage, sized to bounds.
    /// </summary>
    public delegate void AddPageEventHandler(PageEventArgs e, CGRect bounds);
    public delegate void ReloadPageEventHandler(PageEventArgs e);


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
