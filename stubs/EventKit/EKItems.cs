// Stands in for Xamarin.iOS' EventKit data objects (EKCalendarItem, EKEvent, EKReminder,
// EKCalendar, EKSource, EKAlarm, EKRecurrenceRule, EKRecurrenceEnd, EKRecurrenceDayOfWeek,
// EKParticipant, EKStructuredLocation with its place): plain data, identifiers generated on creation and save.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace EventKit
{
	public class EKCalendarItem : NSObject
	{
		internal EKCalendarItem ()
		{
			CalendarItemIdentifier = Guid.NewGuid ().ToString ().ToUpperInvariant ();
		}

		public EKCalendar Calendar { get; set; }
		public string Title { get; set; }
		public string Location { get; set; }
		public string Notes { get; set; }
		public NSUrl Url { get; set; }
		public NSTimeZone TimeZone { get; set; }
		public EKStructuredLocation StructuredLocation { get; set; }
		public NSDate CreationDate { get; internal set; }
		public NSDate LastModifiedDate { get; internal set; }
		public string CalendarItemIdentifier { get; internal set; }
		public string CalendarItemExternalIdentifier { get; internal set; }
		// Null when there are none, as EventKit reports it.
		public EKAlarm [] Alarms { get; set; }
		public EKRecurrenceRule [] RecurrenceRules { get; set; }
		public EKParticipant [] Attendees { get; private set; }

		public bool HasAlarms => Alarms != null && Alarms.Length > 0;
		public bool HasRecurrenceRules => RecurrenceRules != null && RecurrenceRules.Length > 0;
		public bool HasNotes => !string.IsNullOrEmpty (Notes);

		public void AddAlarm (EKAlarm alarm) => Alarms = Added (Alarms, alarm);
		public void RemoveAlarm (EKAlarm alarm) => Alarms = Removed (Alarms, alarm);
		public void AddRecurrenceRule (EKRecurrenceRule rule) => RecurrenceRules = Added (RecurrenceRules, rule);
		public void RemoveRecurrenceRule (EKRecurrenceRule rule) => RecurrenceRules = Removed (RecurrenceRules, rule);

		// The reminders code keeps a value as a URL under a key of its own.
		public void SetUrl (NSString key, NSUrl url) => SetValueForKey (url, key);

		// The attendee list is written by key-value coding.
		public override void SetValueForKey (NSObject value, NSString key)
		{
			if (key == "attendees")
				Attendees = ((NSMutableArray) value).OfType<EKParticipant> ().ToArray ();
			else
				base.SetValueForKey (value, key);
		}

		static T [] Added<T> (T [] list, T item) => (list ?? new T [0]).Append (item).ToArray ();

		static T [] Removed<T> (T [] list, T item)
		{
			var left = (list ?? new T [0]).Where (x => !ReferenceEquals (x, item)).ToArray ();
			return left.Length == 0 ? null : left;
		}

		// A detached copy: the store keeps one and hands out others, as EventKit hands out new
		// objects on every fetch.
		internal virtual EKCalendarItem CopyItem ()
		{
			var copy = (EKCalendarItem) MemberwiseClone ();
			copy.Alarms = Alarms?.ToArray ();
			copy.RecurrenceRules = RecurrenceRules?.ToArray ();
			copy.Attendees = Attendees?.ToArray ();
			return copy;
		}
	}

	public class EKEvent : EKCalendarItem
	{
		public static EKEvent FromStore (EKEventStore eventStore) => new EKEvent ();

		public bool AllDay { get; set; }
		public NSDate StartDate { get; set; }
		public NSDate EndDate { get; set; }
		public NSDate OccurrenceDate { get; internal set; }
		public string EventIdentifier { get; internal set; }
		public EKEventAvailability Availability { get; set; } = EKEventAvailability.Busy;
		public EKEventStatus Status { get; set; }

		// For a copy that stands for a later occurrence of a repeating event: how far it lies from
		// the stored series start.
		internal TimeSpan OccurrenceShift;
		// Occurrence starts removed one by one, and the start from which the series was cut off.
		internal HashSet<DateTime> RemovedOccurrences = new HashSet<DateTime> ();
		internal DateTime? CutOff;

		internal override EKCalendarItem CopyItem ()
		{
			var copy = (EKEvent) base.CopyItem ();
			copy.RemovedOccurrences = new HashSet<DateTime> (RemovedOccurrences);
			return copy;
		}
	}

	public class EKReminder : EKCalendarItem
	{
		NSDate completionDate;

		public static EKReminder Create (EKEventStore eventStore) => new EKReminder ();

		public NSDateComponents StartDateComponents { get; set; }
		public NSDateComponents DueDateComponents { get; set; }
		public nint Priority { get; set; }

		// Completing stamps the completion date with now; un-completing clears it.
		public bool Completed {
			get => completionDate != null;
			set {
				if (value != Completed)
					completionDate = value ? (NSDate) DateTime.UtcNow : null;
			}
		}

		public NSDate CompletionDate {
			get => completionDate;
			set => completionDate = value;
		}
	}

	public class EKSource : NSObject
	{
		internal EKSource (string title, EKSourceType type)
		{
			Title = title;
			SourceType = type;
		}

		public string Title { get; }
		public EKSourceType SourceType { get; }
	}

	public class EKCalendar : NSObject
	{
		internal EKCalendar (EKEntityType entityType)
		{
			CalendarIdentifier = Guid.NewGuid ().ToString ().ToUpperInvariant ();
			AllowedEntityTypes = entityType == EKEntityType.Event ? EKEntityMask.Event : EKEntityMask.Reminder;
		}

		public string CalendarIdentifier { get; }
		public string Title { get; set; }
		public EKSource Source { get; set; }
		public CGColor CGColor { get; set; }
		public EKEntityMask AllowedEntityTypes { get; }
		public bool AllowsContentModifications { get; internal set; } = true;

		public EKCalendarType Type {
			get {
				switch (Source?.SourceType) {
				case EKSourceType.CalDav:
				case EKSourceType.MobileMe: return EKCalendarType.CalDav;
				case EKSourceType.Exchange: return EKCalendarType.Exchange;
				case EKSourceType.Subscribed: return EKCalendarType.Subscription;
				case EKSourceType.Birthdays: return EKCalendarType.Birthday;
				default: return EKCalendarType.Local;
				}
			}
		}
	}

	public class EKAlarm : NSObject
	{
		public static EKAlarm FromDate (NSDate date) => new EKAlarm { AbsoluteDate = date };

		// Seconds from the item's start; negative fires before it.
		public static EKAlarm FromTimeInterval (double offsetSeconds) => new EKAlarm { RelativeOffset = offsetSeconds };

		// The forms the reminders code calls: an absolute time (with an optional place), or an offset.
		public static EKAlarm Create (DateTime date, EKStructuredLocation location) => new EKAlarm { AbsoluteDate = (NSDate) date, StructuredLocation = location };

		public static EKAlarm Create (double offsetSeconds) => FromTimeInterval (offsetSeconds);

		public NSDate AbsoluteDate { get; set; }
		public double RelativeOffset { get; set; }
		public EKStructuredLocation StructuredLocation { get; set; }
	}

	public class EKStructuredLocation : NSObject
	{
		public string Title { get; set; }
		public CoreLocation.CLLocation GeoLocation { get; set; }
	}

	public class EKParticipant : NSObject
	{
		internal EKParticipant () { }

		public NSUrl Url { get; internal set; }
		public string Name { get; internal set; }
	}

	public class EKRecurrenceEnd : NSObject
	{
		public static EKRecurrenceEnd FromEndDate (NSDate endDate) => new EKRecurrenceEnd { EndDate = endDate };

		public static EKRecurrenceEnd FromOccurrenceCount (nint occurrenceCount) => new EKRecurrenceEnd { OccurrenceCount = occurrenceCount };

		// The reminders code casts its optional end date: a date ends the rule there, none leaves it open.
		public static explicit operator EKRecurrenceEnd (DateTime? endDate) => endDate == null ? null : FromEndDate ((NSDate) endDate.Value);

		public NSDate EndDate { get; private set; }
		public nint OccurrenceCount { get; private set; }
	}

	public class EKRecurrenceDayOfWeek : NSObject
	{
		public static EKRecurrenceDayOfWeek FromDay (EKDay dayOfTheWeek) => FromDay (dayOfTheWeek, 0);

		public static EKRecurrenceDayOfWeek FromDay (EKDay dayOfTheWeek, nint weekNumber) => new EKRecurrenceDayOfWeek { DayOfTheWeek = dayOfTheWeek, WeekNumber = weekNumber };

		public EKDay DayOfTheWeek { get; private set; }
		public nint WeekNumber { get; private set; }
	}

	public class EKRecurrenceRule : NSObject
	{
		public EKRecurrenceRule (EKRecurrenceFrequency type, nint interval, EKRecurrenceEnd end)
			: this (type, interval, null, null, null, null, null, null, end)
		{
		}

		// The form the reminders code calls: an occurrence count above zero ends the rule when no
		// end is given.
		public EKRecurrenceRule (EKRecurrenceFrequency type, nint interval, EKRecurrenceDayOfWeek [] days, NSNumber [] monthDays,
			NSNumber [] months, NSNumber [] weeksOfTheYear, NSNumber [] daysOfTheYear, NSNumber [] setPositions, EKRecurrenceEnd end,
			nint occurrenceCount)
			: this (type, interval, days, monthDays, months, weeksOfTheYear, daysOfTheYear, setPositions,
				end ?? (occurrenceCount > 0 ? EKRecurrenceEnd.FromOccurrenceCount (occurrenceCount) : null))
		{
		}

		public EKRecurrenceRule (EKRecurrenceFrequency type, nint interval, EKRecurrenceDayOfWeek [] days, NSNumber [] monthDays,
			NSNumber [] months, NSNumber [] weeksOfTheYear, NSNumber [] daysOfTheYear, NSNumber [] setPositions, EKRecurrenceEnd end)
		{
			Frequency = type;
			Interval = interval < 1 ? 1 : interval;
			DaysOfTheWeek = days;
			DaysOfTheMonth = monthDays;
			MonthsOfTheYear = months;
			RecurrenceEnd = end;
		}

		public EKRecurrenceFrequency Frequency { get; }
		public nint Interval { get; }
		public EKRecurrenceEnd RecurrenceEnd { get; set; }
		public EKRecurrenceDayOfWeek [] DaysOfTheWeek { get; }
		public NSNumber [] DaysOfTheMonth { get; }
		public NSNumber [] MonthsOfTheYear { get; }
	}
}
