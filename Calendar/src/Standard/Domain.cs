using System;
using System.Collections.Generic;
using LordeZo;

namespace Calendar.Standard.Domain
{
	/// <summary>
	/// Kinds of calendar: local to the device, synchronised with a server, or built in.
	/// </summary>
	public enum CalendarType
	{
		Local,
		CalDav,
		Exchange,
		Subscription,
		Birthday
	}

	/// <summary>
	/// A calendar or reminder list as the shared code keeps it; ExtraData holds the native object.
	/// </summary>
	public class Calendar
	{
		public string IdString { get; set; }

		public string Title { get; set; }

		public CalendarType Type { get; set; }

		public bool IsSystemList { get; set; }

		public bool IsRemoteList { get; set; }

		public bool IsLocalList { get; set; }

		public object Account { get; set; }

		public object ExtraData { get; set; }

		public RGBA Color { get; set; }
	}

	public enum CalendarEventType
	{
		Regular,
		Contact,
		Tracking
	}

	/// <summary>
	/// An event read from a calendar.
	/// </summary>
	public class CalendarEvent : IEvent
	{
		public string Id { get; set; }

		public string IdString { get; set; }

		public string Title { get; set; }

		public Calendar Calendar { get; set; }

		public string CalendarId => Calendar?.IdString;

		public CalendarEventType CalendarEventType { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public bool IsAllDay { get; set; }

		public string Notes { get; set; }

		public string Location { get; set; }

		public Foundation.NSTimeZone TimeZone { get; set; }

		public DateTime? LastModifiedDate { get; set; }

		public bool HasReminder { get; set; }

		public List<CalendarEventAlarm> Reminders { get; set; } = new List<CalendarEventAlarm> ();

		public List<CalendarEventRepeatRule> Repeats { get; set; } = new List<CalendarEventRepeatRule> ();

		public DateTime Date => StartDate;

		/// <summary>
		/// The app's own values, which EventKit does not hold: a colour of the event's own (null for
		/// its calendar's), whether it is completed, its category tag and its attachments.
		/// </summary>
		public RGBA Color { get; set; }

		public bool IsCompleted { get; set; }

		public string CategoryTag { get; set; }

		/// <summary>
		/// The files attached to the event, each as JSON text (its title, name and url).
		/// </summary>
		public List<string> Attachments { get; set; } = new List<string> ();

		public bool Completed => IsCompleted;

		public object Populate ()
		{
			return new IEvent [] { this };
		}

		public UIKit.UIFont GetFont (string text, EventPainterModel model)
		{
			return model.GetFont (text);
		}
	}

	/// <summary>
	/// A file attached to an event; the data is kept as base64 text.
	/// </summary>
	public class CalendarEventAttachment
	{
		public string Id { get; set; }

		public string Url { get; set; }

		public string DataBuffer { get; set; }
	}

	/// <summary>
	/// One alarm of an event or task.
	/// </summary>
	public class CalendarEventAlarm
	{
		public int CalendarEventAlarmId { get; set; }

		public string Name { get; set; }

		public DateTime? Absolute { get; set; }

		public int? Relative { get; set; }

		public DurationUnit RelativeUnit { get; set; }

		public bool HasDate { get; set; }

		public bool ShowAllDay { get; set; }
	}

	public enum RepeatUnit
	{
		Hourly,
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	/// <summary>
	/// Whether the next date counts from the fixed schedule or from when the task was completed.
	/// </summary>
	public enum RepeatCalculationType
	{
		UniformAbsolute,
		AfterCompletion
	}

	/// <summary>
	/// A stored repeat rule; a null interval means every one unit.
	/// </summary>
	public class CalendarEventRepeatRule
	{
		public int? Interval { get; set; }

		public RepeatUnit RepeatUnit { get; set; }

		public RepeatCalculationType CalculationType { get; set; }

		public bool IsWeekDayRepeating { get; set; }

		public List<RepeatRuleDayOfWeek> DayOfWeek { get; set; }

		public RepeatRuleEnd RepeatEnd { get; set; }

		public DateTime? RepeatBegin { get; set; }
	}
}
