// Stands in for Xamarin.iOS' EventKitUI: the system event viewer and editor, plain controllers
// holding the event (and store) they were given. Save and Cancel are for tests only: they act as the user's taps on
// the editor's buttons, and, as on iOS, the delegate's Completed hears of it (and dismisses it).
using EventKit;
using UIKit;

namespace EventKitUI
{
	public enum EKEventEditViewAction
	{
		Canceled,
		Saved,
		Deleted
	}

	public abstract class EKEventEditViewDelegate : Foundation.NSObject
	{
		public abstract void Completed (EKEventEditViewController controller, EKEventEditViewAction action);
	}

	public class EKEventViewController : UIViewController
	{
		public EKEvent Event { get; set; }
	}

	public class EKEventEditViewController : UINavigationController
	{
		public EKEventStore EventStore { get; set; }
		public EKEvent Event { get; set; }
		public EKEventEditViewDelegate EditViewDelegate { get; set; }

		// For tests: the user taps Save; the event goes into the store.
		public void Save ()
		{
			EventStore.SaveEvent (Event, EKSpan.ThisEvent, true, out _);
			EditViewDelegate?.Completed (this, EKEventEditViewAction.Saved);
		}

		// For tests: the user taps Cancel; nothing is stored.
		public void Cancel ()
		{
			EditViewDelegate?.Completed (this, EKEventEditViewAction.Canceled);
		}
	}
}
