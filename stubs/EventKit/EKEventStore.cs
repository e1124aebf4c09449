// Stands in for Xamarin.iOS' EventKit.EKEventStore: one in-memory calendar database shared by every
// store instance in the process, with one default event calendar and one default reminder
// calendar in a local source. Access is granted unless a test has the user deny it. As on the
// device, observers hear of each committed change through EKEventStore.ChangedNotification on the
// main loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CoreGraphics;
using Foundation;

namespace EventKit
{
	public delegate void EKEventStoreRequestAccessCompletionHandler (bool granted, NSError error);

	public delegate void EKEventSearchCallback (EKEvent theEvent, ref bool stop);

	// What a predicate of this store selects: events in a time range, or reminders (all, incomplete
	// due in a range, or completed in a range), each limited to some calendars.
	internal sealed class EKStorePredicate : NSPredicate
	{
		internal EKEntityType Kind;
		internal bool? Completed;
		internal DateTime? Start;
		internal DateTime? End;
		internal EKCalendar [] Calendars;
	}

	public class EKEventStore : NSObject
	{
		static readonly object gate = new object ();
		static readonly List<EKCalendar> calendars = new List<EKCalendar> ();
		static readonly List<EKEvent> events = new List<EKEvent> ();
		static readonly List<EKReminder> reminders = new List<EKReminder> ();
		static EKCalendar defaultEvents, defaultReminders;

		readonly List<Action> pending = new List<Action> ();

		public static NSString ChangedNotification { get; } = new NSString ("EKEventStoreChangedNotification");

		// The default calendars' titles and colours are this stand-in's own choice.
		static EKEventStore ()
		{
			var local = new EKSource ("Default", EKSourceType.Local);
			defaultEvents = new EKCalendar (EKEntityType.Event) { Title = "Calendar", Source = local, CGColor = new CGColor (0.10f, 0.55f, 0.95f, 1f) };
			defaultReminders = new EKCalendar (EKEntityType.Reminder) { Title = "Reminders", Source = local, CGColor = new CGColor (0.95f, 0.25f, 0.25f, 1f) };
			calendars.Add (defaultEvents);
			calendars.Add (defaultReminders);
		}

		public EKEventStore ()
		{
		}

		static readonly Dictionary<EKEntityType, EKAuthorizationStatus> authorization = new Dictionary<EKEntityType, EKAuthorizationStatus> ();

		/// <summary>
		/// With no status set, this gives Authorized, unlike a device, where the status stays
		/// NotDetermined until the user has answered a request.
		/// </summary>
		public static EKAuthorizationStatus GetAuthorizationStatus (EKEntityType entityType) =>
			authorization.TryGetValue (entityType, out var status) ? status : EKAuthorizationStatus.Authorized;

		/// For tests: the user's answer in the Settings app; only a test's own call sets it.
		public static void SetAuthorizationStatus (EKEntityType entityType, EKAuthorizationStatus status) => authorization [entityType] = status;

		// A request is answered with what the user chose; with no choice made, access is granted.
		public void RequestAccess (EKEntityType entityType, EKEventStoreRequestAccessCompletionHandler completionHandler)
		{
			// The handler runs on the caller's thread before this returns, and its error is always
			// null. EventKit calls it later, on an arbitrary queue.
			completionHandler?.Invoke (GetAuthorizationStatus (entityType) == EKAuthorizationStatus.Authorized, null);
		}

		public Task<Tuple<bool, NSError>> RequestAccessAsync (EKEntityType entityType)
		{
			return Task.FromResult (Tuple.Create (GetAuthorizationStatus (entityType) == EKAuthorizationStatus.Authorized, (NSError) null));
		}

		public EKCalendar DefaultCalendarForNewEvents {
			get { lock (gate) return defaultEvents; }
		}

		public EKCalendar DefaultCalendarForNewReminders {
			get { lock (gate) return defaultReminders; }
		}

		public EKCalendar [] GetCalendars (EKEntityType entityType)
		{
			lock (gate)
				return calendars.Where (c => Holds (c, entityType)).ToArray ();
		}

		public EKCalendar GetCalendar (string identifier)
		{
			lock (gate)
				return calendars.FirstOrDefault (c => c.CalendarIdentifier == identifier);
		}

		public EKCalendarItem GetCalendarItem (string identifier)
		{
			lock (gate)
				return events.Cast<EKCalendarItem> ().Concat (reminders)
					.FirstOrDefault (i => i.CalendarItemIdentifier == identifier)?.CopyItem ();
		}

		public EKEvent EventFromIdentifier (string identifier)
		{
			lock (gate)
				return (EKEvent) events.FirstOrDefault (e => e.EventIdentifier == identifier)?.CopyItem ();
		}

		public NSPredicate PredicateForEvents (NSDate startDate, NSDate endDate, EKCalendar [] calendars)
		{
			// No limit on the span applies here, unlike EventKit, which shortens a range longer
			// than four years to its first four years.
			return new EKStorePredicate { Kind = EKEntityType.Event, Start = Time (startDate), End = Time (endDate), Calendars = calendars };
		}

		public NSPredicate PredicateForReminders (EKCalendar [] calendars)
		{
			return new EKStorePredicate { Kind = EKEntityType.Reminder, Calendars = calendars };
		}

		public NSPredicate PredicateForIncompleteReminders (NSDate dueDateStarting, NSDate dueDateEnding, EKCalendar [] calendars)
		{
			return new EKStorePredicate { Kind = EKEntityType.Reminder, Completed = false, Start = Time (dueDateStarting), End = Time (dueDateEnding), Calendars = calendars };
		}

		public NSPredicate PredicateForCompleteReminders (NSDate completionDateStarting, NSDate completionDateEnding, EKCalendar [] calendars)
		{
			return new EKStorePredicate { Kind = EKEntityType.Reminder, Completed = true, Start = Time (completionDateStarting), End = Time (completionDateEnding), Calendars = calendars };
		}

		// Every occurrence that overlaps the predicate's range, repeating events expanded, ordered by
		// start.
		public EKEvent [] EventsMatching (NSPredicate predicate)
		{
			var p = predicate as EKStorePredicate;
			if (p == null || p.Kind != EKEntityType.Event)
				return new EKEvent [0];
			var from = p.Start ?? DateTime.MinValue;
			var to = p.End ?? DateTime.MaxValue;
			var found = new List<EKEvent> ();
			lock (gate) {
				foreach (var ev in events.Where (e => InCalendars (e, p.Calendars, EKEntityType.Event)))
					found.AddRange (Occurrences (ev, from, to));
			}
			return found.OrderBy (e => Time (e.StartDate)).ToArray ();
		}

		public void EnumerateEvents (NSPredicate predicate, EKEventSearchCallback block)
		{
			var stop = false;
			foreach (var ev in EventsMatching (predicate)) {
				block (ev, ref stop);
				if (stop)
					break;
			}
		}

		// The completion gets the matching reminders; it runs before this returns.
		public nint FetchReminders (NSPredicate predicate, Action<EKReminder []> completion)
		{
			completion?.Invoke (RemindersMatching (predicate as EKStorePredicate));
			// This always returns 0, unlike EventKit, which returns an identifier that can cancel
			// the fetch.
			return 0;
		}

		public Task<EKReminder []> FetchRemindersAsync (NSPredicate predicate)
		{
			return Task.FromResult (RemindersMatching (predicate as EKStorePredicate));
		}

		EKReminder [] RemindersMatching (EKStorePredicate p)
		{
			if (p == null || p.Kind != EKEntityType.Reminder)
				return new EKReminder [0];
			lock (gate) {
				return reminders.Where (r => InCalendars (r, p.Calendars, EKEntityType.Reminder))
					.Where (r => p.Completed == null || r.Completed == p.Completed)
					.Where (r => {
						if (p.Completed == null || (p.Start == null && p.End == null))
							return true;
						var date = p.Completed == true ? Time (r.CompletionDate) : FromComponents (r.DueDateComponents);
						return date != null && (p.Start == null || date >= p.Start) && (p.End == null || date < p.End);
					})
					.Select (r => (EKReminder) r.CopyItem ())
					.ToArray ();
			}
		}

		public bool SaveEvent (EKEvent theEvent, EKSpan span, out NSError error) => SaveEvent (theEvent, span, true, out error);

		/// <summary>
		/// The span is ignored here, so an edited occurrence of a repeating event always moves the
		/// whole series. In EventKit, ThisEvent detaches just that occurrence.
		/// </summary>
		public bool SaveEvent (EKEvent theEvent, EKSpan span, bool commit, out NSError error)
		{
			error = Check (theEvent, EKEntityType.Event);
			if (error == null && (theEvent.StartDate == null || theEvent.EndDate == null))
				error = Error (3, "The event has no start date or no end date.");
			if (error == null && Time (theEvent.EndDate) < Time (theEvent.StartDate))
				error = Error (4, "The start date must be before the end date.");
			if (error != null)
				return false;
			Stamp (theEvent);
			if (theEvent.EventIdentifier == null)
				theEvent.EventIdentifier = theEvent.Calendar.CalendarIdentifier + ":" + theEvent.CalendarItemIdentifier;
			var stored = (EKEvent) theEvent.CopyItem ();
			if (stored.OccurrenceShift != TimeSpan.Zero) {
				// An edited occurrence of a repeating event changes the series it comes from.
				stored.StartDate = (NSDate) (Time (stored.StartDate).Value - stored.OccurrenceShift);
				stored.EndDate = (NSDate) (Time (stored.EndDate).Value - stored.OccurrenceShift);
				stored.OccurrenceShift = TimeSpan.Zero;
			}
			stored.OccurrenceDate = null;
			return Apply (commit, () => Put (events, stored));
		}

		public bool RemoveEvent (EKEvent theEvent, EKSpan span, out NSError error) => RemoveEvent (theEvent, span, true, out error);

		// This-event on a repeating event removes the one occurrence; future-events cuts the series
		// at it (all of it, from the first occurrence).
		public bool RemoveEvent (EKEvent theEvent, EKSpan span, bool commit, out NSError error)
		{
			error = null;
			var id = theEvent?.CalendarItemIdentifier;
			var repeating = theEvent?.HasRecurrenceRules == true;
			var shift = theEvent?.OccurrenceShift ?? TimeSpan.Zero;
			var start = Time (theEvent?.StartDate);
			lock (gate) {
				if (!events.Any (e => e.CalendarItemIdentifier == id)) {
					error = Error (5, "The event does not belong to this store.");
					return false;
				}
			}
			return Apply (commit, () => {
				var stored = events.FirstOrDefault (e => e.CalendarItemIdentifier == id);
				if (stored == null)
					return;
				if (!repeating || (span == EKSpan.FutureEvents && shift == TimeSpan.Zero) || start == null)
					events.Remove (stored);
				else if (span == EKSpan.ThisEvent)
					stored.RemovedOccurrences.Add (start.Value);
				else
					stored.CutOff = start.Value;
			});
		}

		public bool SaveReminder (EKReminder reminder, bool commit, out NSError error)
		{
			error = Check (reminder, EKEntityType.Reminder);
			if (error != null)
				return false;
			Stamp (reminder);
			var stored = (EKReminder) reminder.CopyItem ();
			return Apply (commit, () => Put (reminders, stored));
		}

		public bool RemoveReminder (EKReminder reminder, bool commit, out NSError error)
		{
			error = null;
			var id = reminder?.CalendarItemIdentifier;
			lock (gate) {
				if (!reminders.Any (r => r.CalendarItemIdentifier == id)) {
					error = Error (5, "The reminder does not belong to this store.");
					return false;
				}
			}
			return Apply (commit, () => reminders.RemoveAll (r => r.CalendarItemIdentifier == id));
		}

		// Removing a calendar removes what is in it.
		public bool RemoveCalendar (EKCalendar calendar, bool commit, out NSError error)
		{
			error = null;
			return Apply (commit, () => {
				calendars.Remove (calendar);
				events.RemoveAll (e => e.Calendar == calendar);
				reminders.RemoveAll (r => r.Calendar == calendar);
			});
		}

		public void Reset ()
		{
			lock (pending)
				pending.Clear ();
		}

		bool Apply (bool commit, Action change)
		{
			List<Action> toRun;
			lock (pending) {
				pending.Add (change);
				if (!commit)
					return true;
				toRun = pending.ToList ();
				pending.Clear ();
			}
			lock (gate)
				toRun.ForEach (a => a ());
			MainLoop.Post (() => NSNotificationCenter.DefaultCenter.PostNotificationName (ChangedNotification, this));
			return true;
		}

		NSError Check (EKCalendarItem item, EKEntityType kind)
		{
			if (item == null)
				return Error (1, "Nothing to save.");
			if (item.Calendar == null)
				return Error (1, "No calendar has been set.");
			lock (gate) {
				if (!calendars.Contains (item.Calendar))
					return Error (2, "The calendar is not in this store.");
			}
			if (!Holds (item.Calendar, kind))
				return Error (17, "The calendar does not allow this kind of item.");
			if (!item.Calendar.AllowsContentModifications)
				return Error (6, "The calendar is read only.");
			return null;
		}

		static void Stamp (EKCalendarItem item)
		{
			var now = (NSDate) DateTime.UtcNow;
			if (item.CreationDate == null)
				item.CreationDate = now;
			item.LastModifiedDate = now;
			if (item.CalendarItemExternalIdentifier == null)
				item.CalendarItemExternalIdentifier = item.CalendarItemIdentifier;
		}

		static void Put<T> (List<T> list, T item) where T : EKCalendarItem
		{
			var i = list.FindIndex (x => x.CalendarItemIdentifier == item.CalendarItemIdentifier);
			if (i < 0)
				list.Add (item);
			else
				list [i] = item;
		}

		static bool Holds (EKCalendar c, EKEntityType kind) =>
			c.AllowedEntityTypes.HasFlag (kind == EKEntityType.Event ? EKEntityMask.Event : EKEntityMask.Reminder);

		static bool InCalendars (EKCalendarItem item, EKCalendar [] within, EKEntityType kind)
		{
			if (item.Calendar == null)
				return false;
			if (within == null)
				return Holds (item.Calendar, kind);
			return within.Any (c => c?.CalendarIdentifier == item.Calendar.CalendarIdentifier);
		}

		// The stored event's occurrences overlapping [from, to): the event itself, or, for a
		// repeating one, each repetition (days of the week honoured for weekly rules).
		static IEnumerable<EKEvent> Occurrences (EKEvent ev, DateTime from, DateTime to)
		{
			var start = Time (ev.StartDate).Value;
			var length = Time (ev.EndDate).Value - start;
			// Only the first rule counts here, and only its frequency, interval, end and, for
			// weekly rules, days of the week. EventKit also honours a rule's days of the month,
			// months, weeks of the year and set positions.
			var rule = ev.RecurrenceRules?.FirstOrDefault ();
			var starts = rule == null ? new [] { start } : Repeats (rule, start, to);
			var count = 0L;
			foreach (var s in starts) {
				count++;
				if (rule?.RecurrenceEnd != null) {
					if (rule.RecurrenceEnd.OccurrenceCount > 0 && count > rule.RecurrenceEnd.OccurrenceCount)
						yield break;
					var until = Time (rule.RecurrenceEnd.EndDate);
					if (until != null && s > until)
						yield break;
				}
				if (ev.CutOff != null && s >= ev.CutOff)
					yield break;
				if (s >= to)
					yield break;
				var e = s + length;
				if (ev.RemovedOccurrences.Contains (s) || !(e > from || (s >= from && e == s)))
					continue;
				var copy = (EKEvent) ev.CopyItem ();
				copy.StartDate = (NSDate) s;
				copy.EndDate = (NSDate) e;
				copy.OccurrenceDate = (NSDate) s;
				copy.OccurrenceShift = s - start;
				yield return copy;
			}
		}

		static IEnumerable<DateTime> Repeats (EKRecurrenceRule rule, DateTime start, DateTime to)
		{
			var step = (int) rule.Interval;
			var local = start.ToLocalTime ();
			var days = rule.Frequency == EKRecurrenceFrequency.Weekly && rule.DaysOfTheWeek?.Length > 0
				? rule.DaysOfTheWeek.Select (d => (int) d.DayOfTheWeek - 1).Where (d => d >= 0).ToList ()
				: null;
			for (var n = 0; ; n++) {
				DateTime next;
				switch (rule.Frequency) {
				case EKRecurrenceFrequency.Daily: next = local.AddDays ((double) n * step); break;
				case EKRecurrenceFrequency.Weekly: next = local.AddDays (7.0 * n * step); break;
				case EKRecurrenceFrequency.Monthly: next = local.AddMonths (n * step); break;
				default: next = local.AddYears (n * step); break;
				}
				if (next.ToUniversalTime () >= to)
					yield break;
				if (days == null) {
					yield return next.ToUniversalTime ();
					continue;
				}
				var weekStart = next.AddDays (-(int) next.DayOfWeek);
				foreach (var d in days.OrderBy (d => d)) {
					var day = weekStart.AddDays (d);
					if (day >= local)
						yield return day.ToUniversalTime ();
				}
			}
		}

		// In UTC, to the millisecond, so that a time read back from an NSDate compares equal.
		internal static DateTime? Time (NSDate date)
		{
			if (date == null)
				return null;
			var t = ((DateTime) date).ToUniversalTime ();
			return new DateTime ((long) Math.Round (t.Ticks / 10000.0) * 10000, DateTimeKind.Utc);
		}

		// A due date from its components; none when year, month or day is not given.
		internal static DateTime? FromComponents (NSDateComponents c)
		{
			if (c == null || c.Year == NSDateComponents.Undefined || c.Month == NSDateComponents.Undefined || c.Day == NSDateComponents.Undefined)
				return null;
			return Time (c.Date);
		}

		static NSError Error (int code, string message) =>
			new NSError (new NSString ("EKErrorDomain"), code, new NSDictionary (NSError.LocalizedDescriptionKey, new NSString (message)));
	}
}
