/*
 * Renders TickCell items on iOS by building the standard view cell first and then setting its
 * accessory to a checkmark when Ticked is true, or to none otherwise.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Utils;
using System.Runtime.CompilerServices;

[assembly: ExportCell(typeof(Utils.TickCell), typeof(Calendar.TickCellRenderer))]

namespace Calendar
{
	public class TickCellRenderer : ViewCellRenderer
	{
		public override UITableViewCell GetCell(Cell item, UITableViewCell reusableCell, UITableView tv)
		{
			var cell = base.GetCell(item, reusableCell, tv);
			// The cast throws if item is not a TickCell.
			UpdateCell((TickCell)item, cell);
			return cell;
		}

		/// <summary>
		/// A ticked cell shows a checkmark.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateCell(TickCell tickCell, UITableViewCell cell)
		{
			cell.AccessoryType = tickCell.Ticked ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None;
		}
	}
}
