using System.Threading.Tasks;
using Calendar.Repositories;

namespace Calendar
{
	/// <summary>
	/// The device calendars through the shared EventKit store.
	/// </summary>
	public class iOSCalendarHelper : ICalendarHelper
	{
		/// <summary>
		/// Starts over with a fresh event store, so nothing read before is kept.
		/// </summary>
		public Task ClearSync ()
		{
			SharedEventStore.RecreateStore ();
			return Task.CompletedTask;
		}

		public BaseCalendarModel GetCalendar (string id)
		{
			var calendar = SharedEventStore.Store.GetCalendar (id);
			if (calendar == null)
				return null;
			return new BaseCalendarModel { IdString = calendar.CalendarIdentifier, Title = calendar.Title, CGColor = calendar.CGColor };
		}
	}
}
