using System.Threading.Tasks;
using Calendar.Repositories;
using LordeZo.XF.Controls.Helpers;
using Utils;

namespace Calendar
{
	/// <summary>
	/// The device calendars through the shared EventKit store.
	/// </summary>
	public class BaseCalendarHelper
	{
		/// <summary>
		/// Starts over with a fresh event store, so nothing read before is kept.
		/// </summary>
		public Task ClearSync ()
		{
			SharedEventStore.RecreateStore ();
			return Task.CompletedTask;
		}

		public BaseCalendarModel GetCalendar (string id)
		{
			var calendar = SharedEventStore.Store.GetCalendar (id);
			if (calendar == null)
				return null;
			return new BaseCalendarModel { IdString = calendar.CalendarIdentifier, Title = calendar.Title, CGColor = calendar.CGColor };
		}

		/// <summary>
		/// The model of the calendar with that id; with remove, the calendar and all in it leave the store.
		/// </summary>
		protected BaseCalendarModel GetOrUpdateCalendarModel (string type, string id, bool remove)
		{
			var model = GetCalendar (id) ?? new BaseCalendarModel { IdString = id };
			if (remove)
				SharedEventStore.Store.RemoveCalendar (SharedEventStore.Store.GetCalendar (id), true, out _);
			return model;
		}

		/// <summary>
		/// Tells the app of a failure: the message goes out under the title through the app's messaging.
		/// </summary>
		protected void CalendarHelperUxCallbackErrorViaAppMessagingCenter (string title, string message)
		{
			ContainerResolver.Resolve<IMessagingHelper> ().Send (title, message);
		}
	}
}
