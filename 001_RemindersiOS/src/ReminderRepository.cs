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
using Utils;
using Utils.Standard;

namespace Reminders.iOS
{
  /// <summary>
  /// Writes alarms and repeat rules onto native EventKit reminders.
  /// </summary>
  public class ReminderRepository : IReminderRepository
  {
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void UpdateAlarms ( EKReminder native, List<Calendar.AlertModel> alerts )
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
            double duration = -span.GetDuration ( ( DurationUnit ) newAlert.RelativeUnit );
            EKAlarm alert = EKAlarm.Create ( duration );
            native.AddAlarm ( alert );
          }
        }
      }
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void UpdateRepeatRules ( EKReminder native, List<Calendar.RepeatRuleModel> repeatRules )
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
        EKEventStore store = AppLib.Container.Resolve<EKEventStore> ( );

        return store;
      }
    }
  }
}
