/*
 * Writes today's events and the widget display settings as indented JSON to Events.json under the
 * base directory, then asks the widgets to reload their timelines. SaveToAppGroup does this work
 * on a thread-pool task and returns before the file is written. RefreshCachedResponses only calls
 * it. Any exception while gathering the events or writing the file is caught and dropped, so the
 * caller never sees an error.
 */
using LordeZo;
using Calendar.Standard.Domain;
using Calendar.Standard.Helpers;
using Contacts;
using allano.Translations;
using Foundation;
using Newtonsoft.Json;
using Reminder.Standard;
using System;
using System.Linq;
using System.Threading.Tasks;
using UIKit;
using Utils;
using System.Timers;

namespace Calendar
{
    public class CalendarAppHelper : ICalendarAppHelper
	{
		static System.Threading.Timer _eventKitCheckTimer;
		Utils.Standard.Helpers.IAnalyticsHelper _analyticsHelper;
		Utils.XF.Ads.IRewardedAd _rewardedAd;
		public bool Authorized { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SaveToAppGroup()
		{
			// The path is built on the calling thread, before the background task starts.
			var url = Directories.Base.Append("Events.json").ToNSUrl();
			Task.Run(async () =>
			{
				var json = "";
				// Without an app group directory or a path, nothing is written and the widgets are
				// not reloaded.
				if (Directories.AppGroup != null && !string.IsNullOrEmpty(url.Path))
				{
					try
					{
						var data = new AppGroupEvents();
						data.enabled = Settings.ShowTodaysEventsOnLockScreenEnabled;
						// Only enableCaption goes through Localize; the two empty-day captions are
						// fixed English text.
						data.enableCaption = ReminderHelper.Localize("backgroundappRefreshSettingsUrl");
						data.noEventsCaption = "No Events Today!";
						data.noMoreEventsCaption = "No Events Left Today!";
						data.lockFontSize = 14;
						data.smallFontSize = 16;
						data.mediumFontSize = 14;
						data.largeFontSize = -1;

						data.lockMaxAllDayEvents = 1;
						data.lockDays = 1;
						data.lockStartTime = false;
						data.lockEndTime = false;
						data.mediumMaxAllDayEvents = 1;
						data.mediumDays = 1;
						data.mediumStartTime = false;
						data.mediumEndTime = false;
						data.mediumShortDays = false;
						data.mediumShortMonths = false;
						data.largeDays = 1;
						var now = DateTime.Now;
						// The window runs from local midnight today to the next midnight.
						// Cancelled events are dropped and only the first 10 are kept: 14 events
						// with 2 cancelled leave 12, and 10 of those are written.
						data.events = (await AppHelper.GetEvents(now.Date, now.Date.AddDays(1)))
							.Where(c => !c.Cancelled)
							.Take(10)
							.Select(evt => new AppGroupEvent
							{
								id = evt.Id,
								title = evt.Text,
								allDay = evt.AllDay,
								color = evt.Color.ToHex(),
							})
							.ToArray();
						json = JsonConvert.SerializeObject(data, Formatting.Indented);
						// Only a non-empty result replaces the file; then the widgets are told to
						// reload their timelines from it.
						if (json?.Length > 0)
						{
							System.IO.File.WriteAllText(url.Path, json);
							new Binding.WidgetCenterProxy().ReloadAllTimeLines();
						}
					}
					catch (Exception) { }
				}
			});
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void DisplayInfo() { }

		/// <summary>
		/// Rewrites the app-group copy of today's events so the widgets read current answers.
		/// </summary>
		public void RefreshCachedResponses()
		{
			// Returns at once; the file write and the widget reload happen later on the background
			// task.
			SaveToAppGroup();
		}
	}
}
