/*
 * A ViewCellRenderer subclass whose constructor and private UpdateCell, which takes a
 * CalendarModel and a UITableViewCell, both have empty bodies.
 */
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
    public class CalendarSelectionCellRenderer : ViewCellRenderer
    {
        void UpdateCell(CalendarModel model, UITableViewCell cell)
        {
        }

        public CalendarSelectionCellRenderer()
        {
        }
    }
}
