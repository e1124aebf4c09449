using EventKit;
using Foundation;
using Reminders.PCL;
using System;
using System.Runtime.CompilerServices;

namespace Reminders.iOS
{
  /// <summary>
  /// Asks the OS for reminder access and reports the default reminder list.
  /// </summary>
  public class ReminderRequestManager : IReminderRequestManager
  {
    /// <summary>
    /// Only the latest callback is kept; a second request before the first answers replaces it.
    /// </summary>
    Action _completed;


    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void RequestAuthorization ( Action completed )
    {
      _completed = completed;

      EKEventStore store = new EKEventStore ( );

      store.RequestAccess ( EKEntityType.Reminder, AuthorizationResponse );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void AuthorizationResponse ( bool granted, NSError e )
    {
      // On denial the callback is never invoked, so callers get no signal at all.
      if ( granted )
        _completed?.Invoke ( );
    }

    public string DefaultCalendarId
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        // A short-lived store is disposed after reading; the result is null when no default list
        // exists.
        using ( EKEventStore store = new EKEventStore ( ) )
          return store.DefaultCalendarForNewReminders?.CalendarIdentifier;
      }
    }
  }
}
