// Stands in for Xamarin.iOS' Foundation hand-off types (NSUserActivity, NSUserActivityDelegate,
// NSInputStream, NSOutputStream) on a plain .NET host.
namespace Foundation
{
	public class NSUserActivity : NSObject
	{
	}

	public class NSUserActivityDelegate : NSObject
	{
		public virtual void UserActivityReceivedData (NSUserActivity userActivity, NSInputStream inputStream, NSOutputStream outputStream) { }

		public virtual void UserActivityWasContinued (NSUserActivity userActivity) { }

		public virtual void UserActivityWillSave (NSUserActivity userActivity) { }
	}

	public class NSInputStream : NSObject
	{
	}

	public class NSOutputStream : NSObject
	{
	}
}
