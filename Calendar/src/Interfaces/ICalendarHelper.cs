using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Contacts;
using LordeZo;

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

		/// <summary>
		/// Opens the event editor for a new event on the date.
		/// </summary>
		void AddEvent (DateTime date);

		/// <summary>
		/// Adds a source of extra entries (such as a reminder list) to the calendar's entries.
		/// </summary>
		void AddFetcher (IEventFetcher fetcher);

		/// <summary>
		/// Shows the editor with the values and saves the event they make.
		/// </summary>
		void AddEvent (string calendarId, RGBA backgroundColor, RGBA categoryColor, string title, string location, bool allDay, TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone, DateTime start, DateTime end, string url, string notes, List<ContactModel> invitees = null, List<AlertModel> alerts = null, List<RepeatRuleModel> repeatRules = null);
	}
}
