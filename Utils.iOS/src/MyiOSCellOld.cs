/*
 * A UITableViewCell configured from a BaseViewCell: it takes the element tag, uses the cell's
 * StyleId as reuse identifier when empty or different, and turns on blue selection only for cells
 * with a label or input view. Layout is left to the base class.
 */
using System;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace Utils
{
    public class MyiOSCellOld : UITableViewCell
    {
        public BaseViewCell ViewCell
        {
            set
            {
                Tag = VisualElementRenderer.ElementTag;

                if ((string.IsNullOrEmpty(ReuseIdentifier)) || (!ReuseIdentifier.Equals(value.StyleId)))
                    ReuseIdentifier = value.StyleId;

                SelectionStyle = (value.LabelView != null || value.InputView != null) ? UITableViewCellSelectionStyle.Blue : UITableViewCellSelectionStyle.None;
            }
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }
    }
}
