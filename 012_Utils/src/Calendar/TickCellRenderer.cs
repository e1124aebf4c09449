using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Utils;
using System.Runtime.CompilerServices;

namespace Calendar
{
	/// <summary>
	/// iOS renderer for view cells; UpdateCell receives a TickCell with its native table cell.
	/// </summary>
	public class TickCellRenderer : ViewCellRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateCell(TickCell tickCell, UITableViewCell cell)
		{
		}
	}
}
