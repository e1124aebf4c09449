using System;
using System.Collections.Generic;
using System.Linq;
using Calendar.Repositories;
using EventKit;

namespace Calendar.Standard
{
	/// <summary>
	/// The calendars as the app keeps them, and when the user was last here.
	/// </summary>
	public interface ICalendarModelHelper
	{
		DateTime LastBeenHereDate { get; }
	}

	/// <summary>
	/// The event calendars of the shared store as models.
	/// </summary>
	public class CalendarModelHelper : ICalendarModelHelper
	{
		public static CalendarModelHelper Instance { get; } = new CalendarModelHelper ();

		/// <summary>
		/// The day the app was started on.
		/// </summary>
		public DateTime LastBeenHereDate { get; } = DateTime.Today;

		public List<BaseCalendarModel> BaseCalendarModels ()
		{
			return SharedEventStore.Store.GetCalendars (EKEntityType.Event)
				.Select (c => (BaseCalendarModel) new CalendarModel { IdString = c.CalendarIdentifier, Title = c.Title, CGColor = c.CGColor })
				.ToList ();
		}

		public BaseCalendarModel GetBaseCalendarModel (string id)
		{
			return BaseCalendarModels ().Find (x => x.IdString == id);
		}
	}

	/// <summary>
	/// An app on the device whose items the calendar can show.
	/// </summary>
	public class CalendarApp
	{
		public static CalendarApp NativeAppManager () => new CalendarApp ();

		/// <summary>
		/// The apps the calendar knows of whose URL scheme the device opens.
		/// </summary>
		public IEnumerable<(string Name, string Scheme)> GetInstalledApps ()
		{
			return new [] { ("Trello", "trello://"), ("Reminders", "x-apple-reminderkit://") }
				.Where (app => UIKit.UIApplication.SharedApplication.CanOpenUrl (new Foundation.NSUrl (app.Item2)));
		}
	}
}
