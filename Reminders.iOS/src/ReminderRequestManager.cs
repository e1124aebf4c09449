/*
 * Bridges the app's reminder request interface to EventKit. RequestAuthorization keeps the
 * caller's action and asks a new event store for reminder access, and the response invokes that
 * action only when access is granted. Authorized reads the current status, the Fetch overloads
 * pass through to the container's reminder repository, and DefaultCalendarId reads the default
 * reminder list from a short-lived store.
 */
using Autofac;
using EventKit;
using Foundation;
using Reminders.PCL;
using System;
using System.Collections.Generic;
using Utils;
using Utils.Standard;
using System.Runtime.CompilerServices;

namespace Reminders.iOS
{
  public class ReminderRequestManager : IReminderRequestManager
  {
    Action _completed;


    [MethodImpl ( MethodImplOptions.NoInlining )]
    public void RequestAuthorization ( Action completed )
    {
      // Only the latest action is kept, so a second request made before the first answers replaces
      // it, and the first response invokes the newer action.
      _completed = completed;

      EKEventStore store = new EKEventStore ( );

      store.RequestAccess ( EKEntityType.Reminder, AuthorizationResponse );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void AuthorizationResponse ( bool granted, NSError e )
    {
      // A refusal, and the error in e, is dropped without any callback.
      if ( granted )
        _completed?.Invoke ( );
    }

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public bool Authorized ( )
    {
      return EKEventStore.GetAuthorizationStatus ( EKEntityType.Reminder ) == EKAuthorizationStatus.Authorized;
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public List<ReminderEvent> Fetch ( DateTime from, DateTime to )
    {
      return AppLib.Container.Resolve<IReminderRepository> ( ).Fetch ( from, to );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public ReminderEvent Fetch ( string id )
    {
      return AppLib.Container.Resolve<IReminderRepository> ( ).Fetch ( id );
    }

    public string DefaultCalendarId
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        // The store is disposed right after reading; the result is null when there is no default
        // reminder list.
        using ( EKEventStore store = new EKEventStore ( ) )
          return store.DefaultCalendarForNewReminders?.CalendarIdentifier;
      }
    }
  }
}
