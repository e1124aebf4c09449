// Stands in for Xamarin.iOS' UserNotifications authorization request. The host has no user to ask:
// the request is granted at once.
using System;
using Foundation;

namespace UserNotifications
{
	[Flags]
	public enum UNAuthorizationOptions { Badge = 1 }

	public class UNUserNotificationCenter : NSObject
	{
		public static UNUserNotificationCenter Current { get; } = new UNUserNotificationCenter ();

		public void RequestAuthorization (UNAuthorizationOptions options, Action<bool, NSError> completionHandler) => completionHandler (true, null);
	}
}
