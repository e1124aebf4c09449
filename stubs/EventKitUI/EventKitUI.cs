// Stands in for Xamarin.iOS' EventKitUI: the system event viewer and editor controllers and their
// delegates. Plain controllers holding what they were given; the user's answer reaches the
// delegate's Completed.
using EventKit;
using UIKit;

namespace EventKitUI
{
	public enum EKEventViewAction
	{
		Done,
		Responded,
		Deleted
	}

	public enum EKEventEditViewAction
	{
		Canceled,
		Saved,
		Deleted
	}

	public abstract class EKEventViewDelegate : Foundation.NSObject
	{
		public abstract void Completed (EKEventViewController controller, EKEventViewAction action);
	}

	public abstract class EKEventEditViewDelegate : Foundation.NSObject
	{
		public abstract void Completed (EKEventEditViewController controller, EKEventEditViewAction action);
	}

	public class EKEventViewController : UIViewController
	{
		public EKEvent Event { get; set; }
		public EKEventViewDelegate Delegate { get; set; }
	}

	public class EKEventEditViewController : UINavigationController
	{
		public EKEventStore EventStore { get; set; }
		public EKEvent Event { get; set; }
		public EKEventEditViewDelegate EditViewDelegate { get; set; }
	}
}
