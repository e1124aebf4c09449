/*
 * Extension helpers for EventKit reminders. SetDisplayOrder stores an order number as a URL under
 * a fixed key, and SaveChanges saves to a store, turning any reported error into an exception.
 */
using EventKit;
using Foundation;
using Reminder.Standard;
using System;
using System.Runtime.CompilerServices;

namespace Reminders.iOS
{
  public static class EKReminderExtensions
  {
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public static void SetDisplayOrder ( this EKReminder reminder, int order )
    {
      NSString key = new NSString ( Defines.DisplayOrderUrl );
      reminder.SetUrl ( key, new NSUrl ( $"temp:///{order}" ) );
      reminder.Title = reminder.Title;
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    public static void SaveChanges ( this EKReminder reminder, EKEventStore store, bool commit = true )
    {
      NSError error;
      store.SaveReminder ( reminder, commit, out error );
      if ( error != null )
        throw new Exception ( error.ToString ( ) );
    }
  }
}
