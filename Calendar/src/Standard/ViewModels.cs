using System;

namespace Calendar.Standard.ViewModels
{
	/// <summary>
	/// A day of the week in a repeat as the screens show it.
	/// </summary>
	public class RecurrenceDayOfWeek
	{
		public EventKit.EKDay DayOfTheWeek { get; set; }

		public int WeekNumber { get; set; }
	}

	/// <summary>
	/// The end of a repeat as the screens show it.
	/// </summary>
	public class RepeatEnd
	{
		public DateTime? Type { get; set; }

		public int AfterOccurrances { get; set; }
	}

	/// <summary>
	/// What a list row shows of an event.
	/// </summary>
	public class BaseEventModel : LordeZo.ViewModels.BaseViewModel
	{
		public string Title { get; set; }

		public string StartDate { get; set; }

		public string ColorHex { get; set; }

		public string TextColorHex { get; set; }

		public string CalendarEventId { get; set; }
	}

	public class EventModel : BaseEventModel
	{
		public bool HasPriority { get; set; }

		public bool HasLocation { get; set; }

		public bool HasNotes { get; set; }

		public string Location { get; set; }

		public string Notes { get; set; }
	}

	/// <summary>
	/// A contact's date (birthday, anniversary) as a list row.
	/// </summary>
	public class ContactEventModel : EventModel
	{
		public int Priority { get; set; }

		public string Body { get; set; }

		public bool ShowAsFree { get; set; }

		public DateTime? ReminderSortDate { get; set; }

		public bool HasAlerts { get; set; }

		public string ItemText { get; set; }

		public bool HasRecurrence { get; set; }

		public object Contact { get; set; }
	}

	/// <summary>
	/// Settings of one entry in the list view; ReferencedDateTime is the time it refers to.
	/// </summary>
	public class ListViewSettings
	{
		public string CalendarEventId { get; set; }

		public string Title { get; set; }

		public DateTime? ReferencedDateTime { get; set; }
	}

	/// <summary>
	/// Which marks an entry shows in the day view.
	/// </summary>
	public class DayViewSettings
	{
		public bool HasPriority { get; set; }

		public bool HasLocation { get; set; }

		public bool HasNotes { get; set; }
	}

	public class WeekViewSettings
	{
		public bool HasPriority { get; set; }

		public bool HasLocation { get; set; }

		public bool HasNotes { get; set; }
	}

	public class MonthViewSettings
	{
		public bool HasPriority { get; set; }

		public bool HasLocation { get; set; }

		public bool HasNotes { get; set; }
	}
}
