/*
 * Cell renderer for NewBaseViewCell that lets Xamarin.Forms build the native cell. It then sets
 * the cell's accessory, selection style and tint from the cell's Accessory and AccessoryTintColor.
 * The update is queued on the main thread, and errors are logged.
 */
using System;
using UIKit;
using Utils.XF.Cells;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportCell(typeof(Utils.XF.Cells.NewBaseViewCell), typeof(Utils.NewBaseViewCellRenderer))]

namespace Utils
{
	public class NewBaseViewCellRenderer : ViewCellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = base.GetCell(item, reusableCell, tv);
			// The cast throws if the cell is not a NewBaseViewCell.
			UpdateAccessory(cell, (NewBaseViewCell)item);
			return cell;
		}

		static void UpdateAccessory(UITableViewCell cell, NewBaseViewCell core)
		{
			cell.BeginInvokeOnMainThread(() =>
			{
				try
				{
					// NoAccessory also turns off the selection highlight, while the others use the
					// default style; values not listed leave the cell unchanged.
					switch (core.Accessory)
					{
						case NewBaseViewCell.AccessoryType.NoAccessory:
							cell.SelectionStyle = UITableViewCellSelectionStyle.None;
							cell.AccessoryType = UITableViewCellAccessory.None;
							break;
						case NewBaseViewCell.AccessoryType.DisclosureIndicator:
							cell.SelectionStyle = UITableViewCellSelectionStyle.Default;
							cell.AccessoryType = UITableViewCellAccessory.DisclosureIndicator;
							break;
						case NewBaseViewCell.AccessoryType.Checkmark:
							cell.SelectionStyle = UITableViewCellSelectionStyle.Default;
							cell.AccessoryType = UITableViewCellAccessory.Checkmark;
							break;
						case NewBaseViewCell.AccessoryType.Details:
							cell.SelectionStyle = UITableViewCellSelectionStyle.Default;
							cell.AccessoryType = UITableViewCellAccessory.DetailButton;
							break;
					}
					// A Default colour falls back to the app window's tint, so accessories match
					// the app rather than staying unset.
					cell.TintColor = core.AccessoryTintColor == Xamarin.Forms.Color.Default ? UIApplication.SharedApplication.Delegate.GetWindow().TintColor : core.AccessoryTintColor.ToUIColor();
				}
				catch(Exception ex)
				{
					Logger.acceptException(ex);
				}
			});
		}
	}
}
