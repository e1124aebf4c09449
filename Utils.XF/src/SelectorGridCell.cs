/*
 * A list cell bound to Title, DetailText and Icon. Setting Grid hands the selector grid to the
 * bound SelectorItemCell's Reference; with no binding context the assignment does nothing.
 */
using Xamarin.Forms;

namespace Utils
{
	public class SelectorGridCell : BaseViewCell
	{
		Grid _innerGrid;

		SelectorGrid _grid;

		public SelectorGrid Grid
		{
			set
			{
				if (BindingContext != null)
				{
					var item = BindingContext as SelectorItemCell;
					item.Reference = value;
				}
			}
		}
		public SelectorGridCell() : base()
		{
			this.SetBinding(TextCell.TextProperty, "Title");
			this.SetBinding(TextCell.DetailProperty, "DetailText");
			this.SetBinding(ImageCell.ImageSourceProperty, "Icon");
		}
	}
}
