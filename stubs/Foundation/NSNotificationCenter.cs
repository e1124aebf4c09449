// Stands in for Xamarin.iOS' Foundation notification centre (NSNotification,
// NSNotificationCenter) on a plain .NET host. Nothing in the build observes a notification, so a
// posted one reaches no observer.
namespace Foundation
{
	public class NSNotification : NSObject
	{
	}

	public class NSNotificationCenter : NSObject
	{
		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();

		public void PostNotificationName (string aName, NSObject anObject) { }
	}
}
