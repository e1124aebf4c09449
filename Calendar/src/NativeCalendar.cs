using System;
using Calendar.Repositories;
using EventKit;
using Foundation;

namespace Calendar
{
	/// <summary>
	/// Makes new events in the device calendars.
	/// </summary>
	public class NativeCalendar
	{
		public static NativeCalendar Instance { get; } = new NativeCalendar ();

		/// <summary>
		/// A new event of the calendar from start to end, not yet saved; index tells the calendar's
		/// source (0 the device, 1 iCloud), which the store knows from the calendar itself.
		/// </summary>
		public object CreateEventAsset (BaseCalendarModel calendar, int index, DateTime start, DateTime end)
		{
			var ev = EKEvent.FromStore (SharedEventStore.Store);
			ev.Calendar = SharedEventStore.Store.GetCalendar (calendar.IdString);
			ev.StartDate = (NSDate) start;
			ev.EndDate = (NSDate) end;
			ev.TimeZone = NSTimeZone.DefaultTimeZone;
			return ev;
		}
	}
}
