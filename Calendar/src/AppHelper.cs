using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calendar.Repositories;
using Extensions;
using LordeZo;
using Foundation;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// One event as the widgets list it.
	/// </summary>
	public class AppEvent
	{
		public string Id { get; set; }

		public string Text { get; set; }

		public bool AllDay { get; set; }

		public bool Cancelled { get; set; }

		public Xamarin.Forms.Color Color { get; set; }
	}

	/// <summary>
	/// App-wide calendar helpers on iOS.
	/// </summary>
	public static class AppHelper
	{
		public static bool AppIsInBackground ()
		{
			return UIApplication.SharedApplication.ApplicationState == UIApplicationState.Background;
		}

		/// <summary>
		/// The device calendar events in [from, to), in start order.
		/// </summary>
		public static Task<List<AppEvent>> GetEvents (DateTime from, DateTime to)
		{
			return Task.Run (() => {
				var store = SharedEventStore.Store;
				var predicate = store.PredicateForEvents ((NSDate)from, (NSDate)to, null);
				return (store.EventsMatching (predicate) ?? new EventKit.EKEvent [0])
					.OrderBy (e => (DateTime)e.StartDate)
					.Select (e => new AppEvent {
						Id = e.EventIdentifier,
						Text = e.Title,
						AllDay = e.AllDay,
						Cancelled = e.Status == EventKit.EKEventStatus.Canceled,
						Color = e.Calendar?.CGColor == null ? Xamarin.Forms.Color.Default : e.Calendar.CGColor.ToColor ().ToXFColor ()
					}).ToList ();
			});
		}
	}
}
