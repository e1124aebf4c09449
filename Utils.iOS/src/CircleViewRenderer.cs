/*
 * Draws a circle view element on iOS. It adds a native circle subview whose radius is half the
 * element's height and whose fill is the element's colour. When the element has a stroke element,
 * that element's background colour is passed as the outline colour.
 */
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using UIKit;
using LordeZo;

[assembly: ExportRenderer(typeof(Utils.CircleView), typeof(Utils.CircleViewRenderer))]

namespace Utils
{
    public class CircleViewRenderer
        : BoxRenderer
    {
        [iOS.InsertLineNumbers]
        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            #pragma warning disable CA1416
            base.OnElementChanged(e);

            // The circle is only added when a new element is attached; a detach (null new element)
            // adds nothing.
            if (e.NewElement != null)
            {
                RGBA? stroke = null;

                if ((e.NewElement as ICircleView).StrokeElement != null)
                {
                    var strokeColor = ((e.NewElement as ICircleView).StrokeElement as VisualElement).BackgroundColor;
                    // The stroke colour comes from the stroke element's background colour,
                    // converted to RGBA.
                    stroke = strokeColor.ToRGBA();
                }

                // Assumes the width is same as height:
                #pragma warning disable CA2000
                UIView view = new iOS.CircleView(e.NewElement.Height / 2, e.NewElement.Color.ToRGBA(), stroke);
                #pragma warning restore CA2000
                AddSubview(view);
            }

            #pragma warning restore CA1416
        }
    }
}
