using System;
using EventKit;

namespace myCalPRO
{
    /// <summary>
    /// App-wide checks on the features of the program.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// A feature requires permission when a permission request is installed for it.
        /// </summary>
        public static bool RequiresPermission(Action<Action> enhancement)
        {
            return enhancement != null;
        }

        public static bool IsCalendarEventsEnabled =>
            EKEventStore.GetAuthorizationStatus(EKEntityType.Event) == EKAuthorizationStatus.Authorized;
    }
}
