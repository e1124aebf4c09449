// Stands in for Xamarin.Forms.Platform.iOS' cell renderers: GetCell turns a Forms cell into a
// native table cell (an entry cell's holds a text field).
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public class CellRenderer : IRegisterable
	{
		public virtual UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
			=> reusableCell ?? new UITableViewCell();
	}

	public class TextCellRenderer : CellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = base.GetCell(item, reusableCell, tv);
			var textCell = (TextCell)item;
			cell.TextLabel.Text = textCell.Text;
			cell.DetailTextLabel.Text = textCell.Detail;
			return cell;
		}
	}

	/// <summary>
	/// No image is loaded here, unlike Xamarin.Forms, which shows the cell's image source in the
	/// cell's image view.
	/// </summary>
	public class ImageCellRenderer : TextCellRenderer
	{
	}

	public class EntryCellRenderer : CellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = (EntryCellTableViewCell)base.GetCell(item, reusableCell ?? new EntryCellTableViewCell(), tv);
			cell.TextLabel.Text = ((EntryCell)item).Label;
			cell.TextField.Text = ((EntryCell)item).Text;
			return cell;
		}

		// A table cell with a label and a text field.
		public class EntryCellTableViewCell : UITableViewCell
		{
			public EntryCellTableViewCell() => ContentView.AddSubview(TextField);

			public UITextField TextField { get; } = new UITextField();
		}
	}

	public class SwitchCellRenderer : CellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			// Only the label is set here, unlike Xamarin.Forms, which puts a UISwitch in the
			// cell's accessory view.
			var cell = base.GetCell(item, reusableCell, tv);
			cell.TextLabel.Text = ((SwitchCell)item).Text;
			return cell;
		}
	}

	public class ViewCellRenderer : CellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = base.GetCell(item, reusableCell, tv);
			var view = ((ViewCell)item).View;
			if (view != null)
				cell.ContentView.AddSubview((Platform.GetRenderer(view) ?? Platform.CreateRenderer(view)).NativeView);
			return cell;
		}
	}
}
