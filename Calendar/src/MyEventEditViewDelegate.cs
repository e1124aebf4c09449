using UIKit;

namespace Calendar
{
    /// <summary>
    /// Closes the event editor when the user is done with it; a save also completes the calendar's
    /// own editor page. The store's change notification refreshes the calendar.
    /// </summary>
    internal class MyEventEditViewDelegate : EventKitUI.EKEventEditViewDelegate
    {
        private UIViewController _Controller;

        public MyEventEditViewDelegate(UIViewController controller)
        {
            _Controller = controller;
        }

        public override void Completed(EventKitUI.EKEventEditViewController controller,
            EventKitUI.EKEventEditViewAction action)
        {
            if (action == EventKitUI.EKEventEditViewAction.Saved)
                (controller as Pages.EditEventPage)?.Saved();

            _Controller.DismissViewController(true, null);
        }
    }
}
