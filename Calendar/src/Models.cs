using System;
using System.Collections.Generic;
using CoreGraphics;
using EventKit;
using Foundation;
using LordeZo;

namespace Calendar
{
	/// <summary>
	/// Unit of an alert's lead time; Absolute means the alert has a fixed date instead.
	/// </summary>
	public enum DurationUnit
	{
		Absolute,
		Minutes,
		Hours,
		Days,
		Weeks
	}

	/// <summary>
	/// How often a rule repeats; the values follow EventKit's recurrence frequencies.
	/// </summary>
	public enum Frequency
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	public enum EventRecurrence
	{
		Hourly,
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	public enum RecurrenceFrequency
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	/// <summary>
	/// How a repeat is shown and chosen on screen. The presets are shared instances, so a rule
	/// equal to a preset can be recognised by reference.
	/// </summary>
	public class RepeatRule
	{
		public static readonly RepeatRule Daily = new RepeatRule (EventRecurrence.Daily) { Frequency = RecurrenceFrequency.Daily };
		public static readonly RepeatRule Weekly = new RepeatRule (EventRecurrence.Weekly) { Frequency = RecurrenceFrequency.Weekly };
		public static readonly RepeatRule Monthly = new RepeatRule (EventRecurrence.Monthly) { Frequency = RecurrenceFrequency.Monthly };
		public static readonly RepeatRule Yearly = new RepeatRule (EventRecurrence.Yearly) { Frequency = RecurrenceFrequency.Yearly };
		public static readonly RepeatRule WeekDays = new RepeatRule (EventRecurrence.Weekly) { Frequency = RecurrenceFrequency.Weekly, WorkWeekOnly = true };

		public RepeatRule (EventRecurrence recurrence)
		{
			Recurrence = recurrence;
		}

		public EventRecurrence Recurrence { get; }

		public RecurrenceFrequency Frequency { get; set; }

		public int Interval { get; set; } = 1;

		public bool WorkWeekOnly { get; set; }
	}

	/// <summary>
	/// One alert of an event or task: either a fixed date or a lead time before it.
	/// </summary>
	public class AlertModel
	{
		public DateTime? Absolute { get; set; }

		public int? Relative { get; set; }

		public DurationUnit RelativeUnit { get; set; }

		public bool HasDate { get; set; }

		public bool ShowAllDay { get; set; }
	}

	/// <summary>
	/// A day of the week a rule repeats on, optionally only in the given week of the period.
	/// </summary>
	public class RepeatRuleDayOfWeek
	{
		public EKDay DayOfTheWeek { get; set; }

		public int WeekNumber { get; set; }

		public EKRecurrenceDayOfWeek Native => WeekNumber == 0 ? EKRecurrenceDayOfWeek.FromDay (DayOfTheWeek) : EKRecurrenceDayOfWeek.FromDay (DayOfTheWeek, WeekNumber);
	}

	/// <summary>
	/// How a rule ends: by date or after a number of occurrences.
	/// </summary>
	public class RepeatRuleEnd
	{
		public DateTime? Type { get; set; }

		public int AfterOccurrances { get; set; }
	}

	/// <summary>
	/// A repeat rule as the edit pages show it.
	/// </summary>
	public class RepeatRuleModel
	{
		public Frequency Frequency { get; set; }

		public int Interval { get; set; } = 1;

		public List<RepeatRuleDayOfWeek> DaysOfTheWeek { get; set; }

		public NSNumber [] DaysOfTheMonth { get; set; }

		public NSNumber [] MonthsOfTheYear { get; set; }

		public NSNumber [] WeeksOfTheYear { get; set; }

		public NSNumber [] DaysOfTheYear { get; set; }

		public RepeatRuleEnd End { get; set; } = new RepeatRuleEnd ();

		public bool HasEnd { get; set; }

		public bool HasWeekDay { get; set; }

		public bool HasStartDate { get; set; }

		public bool IsAfterCompletion { get; set; }

		public bool IsWeekDayRepeating { get; set; }
	}

	/// <summary>
	/// A calendar or list as the app keeps it.
	/// </summary>
	public class BaseCalendarModel
	{
		public string IdString { get; set; }

		public string Title { get; set; }

		public RGBA Color { get; set; }

		public string Name => Title;

		public string UniqueId => IdString;

		public CGColor CGColor { get; set; }

		public Calendar.Standard.Domain.CalendarType Type { get; set; }

		/// <summary>
		/// Takes the other calendar's values.
		/// </summary>
		public BaseCalendarModel CopyProperties (BaseCalendarModel other)
		{
			IdString = other.IdString;
			Title = other.Title;
			Color = other.Color;
			CGColor = other.CGColor;
			Type = other.Type;
			return this;
		}
	}

	public class CalendarModel : BaseCalendarModel
	{
	}

	/// <summary>
	/// A file attached to an event, as EventKit hands it.
	/// </summary>
	public class EventAttachment
	{
		public NSUrl Url { get; set; }

		public NSData DataBuffer { get; set; }
	}
}
