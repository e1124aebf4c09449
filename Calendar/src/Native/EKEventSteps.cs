using Calendar;
using Calendar.Repositories;
using EventKit;

namespace NativeLibrary.iOS
{
	/// <summary>
	/// Steps on a stored EventKit event: its reminder (an alarm at its start), a fresh read of the
	/// calendars, and saving.
	/// </summary>
	public static class EKEventSteps
	{
		public static void SetReminder (this EKEvent ev, bool on = true)
		{
			if (on)
				ev.AddAlarm (EKAlarm.FromTimeInterval (0));
			else
				ev.Alarms = null;
		}

		/// <summary>
		/// What was synchronised is dropped, so the next load reads the event afresh.
		/// </summary>
		public static void MarkUnsynched (this EKEvent ev)
		{
			Utils.ContainerResolver.Resolve<ICalendarHelper> ().ClearSync ();
		}

		public static void Save (this EKEvent ev)
		{
			SharedEventStore.Store.SaveEvent (ev, EKSpan.ThisEvent, true, out _);
		}
	}
}
