using Contacts;
using Foundation;
using UIKit;
using Utils;
using Xamarin.Forms;

namespace Calendar
{
	/// <summary>
	/// The iOS row helper, built on CalendarRowHelper.
	/// </summary>
	public class iOSCalendarRowHelper : CalendarRowHelper, IiOSCalendarRowHelper
	{
		ICalendarHelper _calendarHelper;

		/// <summary>
		/// The event's title as the row shows it.
		/// </summary>
		public NSMutableAttributedString GetDisplayString(CalendarRowModel model, IEvent ev)
		{
			return new NSMutableAttributedString(ev.Title ?? "");
		}

		/// <summary>
		/// A released native object has no handle left.
		/// </summary>
		public bool IsZombie(System.IntPtr handle)
		{
			return handle == System.IntPtr.Zero;
		}
	}
}
