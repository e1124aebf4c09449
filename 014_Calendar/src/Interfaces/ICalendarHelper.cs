using System.Threading.Tasks;

namespace Calendar
{
	/// <summary>
	/// Access to the device calendars, as the pages and fetchers call it.
	/// </summary>
	public interface ICalendarHelper
	{
		/// <summary>
		/// Drops what was synchronised so far, so the next load starts afresh.
		/// </summary>
		Task ClearSync ();

		/// <summary>
		/// The calendar with the given id, or null when there is none.
		/// </summary>
		BaseCalendarModel GetCalendar (string id);
	}
}
