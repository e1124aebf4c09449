// Stands in for Xamarin.iOS' Foundation hand-off types (NSUserActivity, NSUserActivityDelegate,
// NSInputStream, NSOutputStream) on a plain .NET host.
using System;

namespace Foundation
{
	public class NSUserActivity : NSObject
	{
		public NSUserActivity (string activityType)
		{
			ActivityType = activityType;
		}

		public string ActivityType { get; }

		public string Title { get; set; }

		public NSDictionary UserInfo { get; set; }

		public NSUserActivityDelegate Delegate { get; set; }

		public bool IsCurrent { get; private set; }

		public void BecomeCurrent () => IsCurrent = true;

		public void ResignCurrent () => IsCurrent = false;

		public void Invalidate () => IsCurrent = false;
	}

	public class NSUserActivityDelegate : NSObject
	{
		public virtual void UserActivityReceivedData (NSUserActivity userActivity, NSInputStream inputStream, NSOutputStream outputStream) { }

		public virtual void UserActivityWasContinued (NSUserActivity userActivity) { }

		public virtual void UserActivityWillSave (NSUserActivity userActivity) { }
	}

	public class NSStream : NSObject
	{
	}

	public class NSInputStream : NSStream
	{
	}

	public class NSOutputStream : NSStream
	{
	}
}
