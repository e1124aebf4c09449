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
        /// Whether the feature's permission is held: the purchase its request asks has permission
        /// (bought, or one that grants at once); a feature with no request needs none. Nothing is
        /// offered for sale here.
        /// </summary>
        public static bool RequiresPermission(Action<Action> enhancement)
        {
            return enhancement == null || (enhancement.Target as InAppPurchase.InAppPurchaseGranter)?.Product?.HasPermission == true;
        }

        public static bool IsCalendarEventsEnabled =>
            EKEventStore.GetAuthorizationStatus(EKEntityType.Event) == EKAuthorizationStatus.Authorized;
    }
}
