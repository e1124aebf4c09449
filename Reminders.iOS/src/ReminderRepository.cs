/*
 * Reads and writes reminders in the EventKit store and converts them to and from ReminderEvent.
 * Fetches build a store predicate, block until the store's callback delivers the matching
 * reminders, and map each through ToModel; the async variants only move that blocking work onto a
 * pool thread. Save finds or creates the native reminder, copies the model's fields, replaces its
 * alarms and recurrence rules, and saves it. The store is resolved from the app container on every
 * access.
 */
using Autofac;
using EventKit;
using Foundation;
using Reminder.Standard;
using Reminders.PCL;
using Reminders.XF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Utils;
using Utils.Standard;

namespace Reminders.iOS
{
  /// <summary>
  /// Writes alarms and repeat rules onto native EventKit reminders.
  /// </summary>
  public class ReminderRepository : IReminderRepository
  {
    /// <summary>
    /// Replaces the reminder's alarms with ones built from alerts: an absolute alert becomes a
    /// dated alarm, a relative one becomes an offset in seconds from DateTimeSpan.
    /// </summary>
    [MethodImpl ( MethodImplOptions.NoInlining )]
    internal static void UpdateAlarms ( EKReminder native, List<Calendar.AlertModel> alerts )
    {
      // Existing alarms are removed first, so the new list replaces them instead of being added to
      // them.
      if ( native.Alarms != null )
      {
        foreach ( EKAlarm alarm in native.Alarms )
          native.RemoveAlarm ( alarm );
      }

      // New alarms are added only when the native list reads null after the removal; otherwise
      // none are added.
      if ( native.Alarms == null )
      {
        foreach ( Calendar.AlertModel newAlert in alerts )
        {
          // An alert that is neither absolute nor has a Relative value adds no alarm.
          if ( newAlert.RelativeUnit == Calendar.DurationUnit.Absolute )
          {
            // An absolute alert needs Absolute set, or the cast throws.
            EKAlarm alert = EKAlarm.Create ( ( DateTime ) newAlert.Absolute, null );
            native.AddAlarm ( alert );
          }
          else if ( newAlert.Relative.HasValue )
          {
            DateTimeSpan span = new DateTimeSpan ( newAlert.Relative.Value );
            // Relative alerts are negated so they fire before the due time; for example a 15
            // minute lead becomes -900 seconds.
            double duration = -span.GetDuration ( newAlert.RelativeUnit );
            EKAlarm alert = EKAlarm.Create ( duration );
            native.AddAlarm ( alert );
          }
        }
      }
    }
    /// <summary>
    /// Replaces the recurrence rules with one EventKit rule per model, built with no set positions.
    /// </summary>
    [MethodImpl ( MethodImplOptions.NoInlining )]
    internal static void UpdateRepeatRules ( EKReminder native, List<Calendar.RepeatRuleModel> repeatRules )
    {
      // Same replace pattern as alarms: remove all existing rules, then add new ones only if the
      // list reads null.
      if ( native.RecurrenceRules != null )
      {
        foreach ( EKRecurrenceRule rule in native.RecurrenceRules )
          native.RemoveRecurrenceRule ( rule );
      }

      if ( native.RecurrenceRules == null )
      {
        // Null DaysOfTheWeek passes null to EventKit, while any list is converted item by item
        // through Native.
        repeatRules.ForEach ( rr =>
        {
          // Frequency and end type are cast straight to the EventKit enums, so their numeric
          // values must match.
          EKRecurrenceRule nativeRule = new EKRecurrenceRule (
            ( EKRecurrenceFrequency ) rr.Frequency, rr.Interval,
            rr.DaysOfTheWeek == null ? null : rr.DaysOfTheWeek.Select ( dtw => dtw.Native ).ToArray ( ),
            rr.DaysOfTheMonth, rr.MonthsOfTheYear, rr.WeeksOfTheYear,
            rr.DaysOfTheYear, null,
            ( EKRecurrenceEnd ) rr.End.Type, rr.End.AfterOccurrances );

          native.AddRecurrenceRule ( nativeRule );
        } );
      }
    }

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public ReminderRepository ( )
    {
    }

    /// <summary>
    /// Builds a ReminderEvent from a native reminder. The due date comes from its date components
    /// through the current calendar and is converted to local time; a reminder without one is dated
    /// today, and an uncompleted one gets DateTime.MinValue as CompletedDate.
    /// </summary>
    ReminderEvent ToModel ( EKReminder native )
    {
      DateTime? due = native.DueDateComponents == null ? ( DateTime? ) null
        : ( ( DateTime ) NSCalendar.CurrentCalendar.DateFromComponents ( native.DueDateComponents ) ).ToLocalTime ( );
      return new ReminderEvent
      {
        Id = native.CalendarItemIdentifier,
        CalendarId = native.Calendar?.CalendarIdentifier,
        Title = native.Title,
        Completed = native.Completed,
        Date = ( due ?? DateTime.Today ).Date,
        Due = due,
        CompletedDate = native.CompletionDate == null ? DateTime.MinValue : ( ( DateTime ) native.CompletionDate ).ToLocalTime ( ),
        Priority = ( int ) native.Priority,
        Alerts = new System.Collections.ObjectModel.ObservableCollection<Calendar.AlertModel> ( ToAlerts ( native ) ),
        RepeatRules = new System.Collections.ObjectModel.ObservableCollection<Calendar.RepeatRuleModel> ( ToRepeatRules ( native ) ),
      };
    }
    /// <summary>
    /// Reads alarms back as alerts, an absent list giving an empty one. A relative offset is
    /// negated and divided into whole minutes, so -900 seconds gives 15 and -90 gives 1, the
    /// remainder being dropped.
    /// </summary>
    internal static List<Calendar.AlertModel> ToAlerts ( EKReminder native )
    {
      return ( native.Alarms ?? new EKAlarm[0] ).Select ( a => a.AbsoluteDate != null
        ? new Calendar.AlertModel { RelativeUnit = Calendar.DurationUnit.Absolute, Absolute = ( DateTime ) a.AbsoluteDate }
        : new Calendar.AlertModel { RelativeUnit = Calendar.DurationUnit.Minutes, Relative = ( int ) ( -a.RelativeOffset / 60 ) } ).ToList ( );
    }
    internal static List<Calendar.RepeatRuleModel> ToRepeatRules ( EKReminder native )
    {
      // Copies each rule's frequency, interval and weekdays with week numbers; AfterOccurrances is
      // the end's occurrence count, or 0 when the rule has no end.
      return ( native.RecurrenceRules ?? new EKRecurrenceRule[0] ).Select ( r =>
        new Calendar.RepeatRuleModel { Frequency = ( Calendar.Frequency ) r.Frequency, Interval = ( int ) r.Interval,
          DaysOfTheWeek = r.DaysOfTheWeek?.Select ( d => new Calendar.RepeatRuleDayOfWeek { DayOfTheWeek = d.DayOfTheWeek, WeekNumber = ( int ) d.WeekNumber } ).ToList ( ),
          End = new Calendar.RepeatRuleEnd { Type = r.RecurrenceEnd?.EndDate is NSDate end ? ( DateTime ) end : ( DateTime? ) null,
            AfterOccurrances = ( int ) ( r.RecurrenceEnd?.OccurrenceCount ?? 0 ) } } ).ToList ( );
    }
    /// <summary>
    /// EventKit hands fetched reminders to a callback; this waits on the event until the callback
    /// has stored them, so the calling thread is blocked for the whole fetch. A null result gives
    /// an empty list.
    /// </summary>
    List<ReminderEvent> FetchNative ( NSPredicate predicate )
    {
      var done = new System.Threading.ManualResetEventSlim ( );
      EKReminder[] found = null;
      _store.FetchReminders ( predicate, items => { found = items; done.Set ( ); } );
      done.Wait ( );
      return ( found ?? new EKReminder[0] ).Select ( ToModel ).ToList ( );
    }
    /// <summary>
    /// Open reminders due in the range, then those completed in it.
    /// </summary>
    List<ReminderEvent> FetchRange ( DateTime from, DateTime to, EKCalendar[] calendars )
    {
      // The two fetches run one after the other, so open reminders always come first; a null
      // calendars array means every reminder calendar.
      return FetchNative ( _store.PredicateForIncompleteReminders ( ( NSDate ) from, ( NSDate ) to, calendars ) )
        .Concat ( FetchNative ( _store.PredicateForCompleteReminders ( ( NSDate ) from, ( NSDate ) to, calendars ) ) ).ToList ( );
    }
    EKCalendar[] Calendars ( IEnumerable<string> calendarIds )
    {
      // Ids the store does not know are dropped, so an unknown id alone gives an empty array,
      // while a null id list gives null.
      return calendarIds?.Select ( id => _store.GetCalendar ( id ) ).Where ( c => c != null ).ToArray ( );
    }

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<ReminderEvent> Fetch ( DateTime date )
    {
      // Covers one whole day: a time of 14:30 becomes the span from that midnight to the next.
      return Fetch ( date.Date, date.Date.AddDays ( 1 ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<ReminderEvent> Fetch ( string calendarId, DateTime date )
    {
      return Fetch ( calendarId, date.Date, date.Date.AddDays ( 1 ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public Task<ReminderEvent> FetchAsync ( string id )
    {
      // Runs the synchronous lookup on a pool thread.
      return Task.Run ( ( ) => Fetch ( id ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<ReminderEvent> Fetch ( DateTime from, DateTime to )
    {
      // No calendar filter, so reminders of every calendar are included.
      return FetchRange ( from, to, null );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public Task<List<Calendar.IEvent>> FetchAsync ( IEnumerable<string> calendarIds, DateTime from, DateTime to )
    {
      // Calendar lookup, both fetches and the cast to IEvent all run on the pool thread.
      return Task.Run ( ( ) => FetchRange ( from, to, Calendars ( calendarIds ) ).Cast<Calendar.IEvent> ( ).ToList ( ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<ReminderEvent> Fetch ( string calendarId, DateTime from, DateTime to )
    {
      return FetchRange ( from, to, Calendars ( new[] { calendarId } ) );
    }
    public List<ReminderEvent> FetchUncompleted ( )
    {
      // No date bounds and no calendar filter: every open reminder in every calendar.
      return FetchNative ( _store.PredicateForIncompleteReminders ( null, null, null ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public ReminderEvent Fetch ( string id )
    {
      // An id that names a calendar event rather than a reminder fails the as cast and is treated
      // as not found.
      EKReminder native = _store.GetCalendarItem ( id ) as EKReminder;
      return native == null ? null : ToModel ( native );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<Calendar.AlertModel> FetchAlerts ( string id )
    {
      EKReminder native = _store.GetCalendarItem ( id ) as EKReminder;
      // Missing reminders give empty lists rather than null, here and in FetchRepeatRules.
      return native == null ? new List<Calendar.AlertModel> ( ) : ToAlerts ( native );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<Calendar.RepeatRuleModel> FetchRepeatRules ( string id )
    {
      EKReminder native = _store.GetCalendarItem ( id ) as EKReminder;
      return native == null ? new List<Calendar.RepeatRuleModel> ( ) : ToRepeatRules ( native );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public string Save ( ReminderEvent model )
    {
      EKEventStore store = _store;
      // An empty Id, or one that no longer resolves to a reminder, creates a new reminder instead
      // of failing.
      EKReminder native = ( string.IsNullOrEmpty ( model.Id ) ? null : store.GetCalendarItem ( model.Id ) as EKReminder )
        ?? EKReminder.Create ( store );
      // The model's calendar wins when it resolves; otherwise the reminder keeps its calendar, and
      // one with none falls back to the store's default.
      if ( !string.IsNullOrEmpty ( model.CalendarId ) )
        native.Calendar = store.GetCalendar ( model.CalendarId );
      if ( native.Calendar == null )
        native.Calendar = store.DefaultCalendarForNewReminders;
      native.Title = model.Title;
      native.Completed = model.Completed;
      native.Priority = model.Priority;
      // A reminder due on a day only (all-day) stays so.
      var units = native.DueDateComponents == null || Extensions.TaskEventExtensions.HasDueDateTime ( native )
        ? NSCalendarUnit.Year | NSCalendarUnit.Month | NSCalendarUnit.Day | NSCalendarUnit.Hour | NSCalendarUnit.Minute
        : NSCalendarUnit.Year | NSCalendarUnit.Month | NSCalendarUnit.Day;
      // No Due clears the due date; units are worked out first from the reminder's current
      // components, so a new reminder always gets hour and minute.
      native.DueDateComponents = model.Due.HasValue
        ? NSCalendar.CurrentCalendar.Components ( units, ( NSDate ) model.Due.Value )
        : null;
      // Null collections count as empty and go through the same replacement.
      UpdateAlarms ( native, model.Alerts?.ToList ( ) ?? new List<Calendar.AlertModel> ( ) );
      UpdateRepeatRules ( native, model.RepeatRules?.ToList ( ) ?? new List<Calendar.RepeatRuleModel> ( ) );
      native.SetDisplayOrder ( model.DisplayOrder );
      native.SaveChanges ( store );
      // Callers use the returned identifier to find this reminder again with Fetch or Delete.
      return native.CalendarItemIdentifier;
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public bool Delete ( string id )
    {
      EKReminder native = _store.GetCalendarItem ( id ) as EKReminder;
      if ( native == null )
        return false;
      NSError error;
      // Removes and commits at once; the NSError is not looked at, only the boolean is returned,
      // and an unknown id gives false.
      return _store.RemoveReminder ( native, true, out error );
    }

    /// <summary>
    /// Null when the store has no default reminder calendar.
    /// </summary>
    public string DefaultCalendarId
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get { return _store.DefaultCalendarForNewReminders?.CalendarIdentifier; }
    }
    EKEventStore _store
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        // The store comes from the container each time, so its lifetime is whatever is registered
        // there.
        return AppLib.Container.Resolve<EKEventStore> ( );
      }
    }
  }
}
