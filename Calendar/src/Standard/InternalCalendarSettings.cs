using System;
using System.Collections.Generic;
using Calendar.Standard.Contracts;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Calendar.Standard
{
	/// <summary>
	/// What the app icon badge counts.
	/// </summary>
	public enum iOSBadgeMode
	{
		AllEvents,
		JustActiveEvents
	}

	/// <summary>
	/// The calendar settings shared by every platform, with the event counts the badge uses.
	/// Save stores the settings in the preferences store and raises Changed; Setup reads them back
	/// into the current set, as each new set does.
	/// </summary>
	public class InternalCalendarSettings : ICalendarSettings
	{
		static InternalCalendarSettings _current;

		public InternalCalendarSettings ()
		{
			_current = this;
			Setup ();
		}

		/// <summary>
		/// The settings last created, or a fresh set when none was.
		/// </summary>
		public static InternalCalendarSettings Instance => _current ?? new InternalCalendarSettings ();

		public event Action Changed;

		public bool EarlierStartTime { get; set; }

		public bool EndsMidnight { get; set; } = true;

		public iOSBadgeMode BadgeMode { get; set; }

		public bool BadgeCountActiveEvents { get; set; }

		public int Inactive { get; set; }

		public int OverdueReminder { get; set; }

		public int RemindersToday { get; set; }

		public List<IEvent> NotStartedEvents { get; set; } = new List<IEvent> ();

		public List<IEvent> ActiveEvents { get; set; } = new List<IEvent> ();

		public static void Setup ()
		{
			JsonConvert.PopulateObject (Preferences.Get (nameof (InternalCalendarSettings), "{}"), Instance);
		}

		public void Save ()
		{
			Preferences.Set (nameof (InternalCalendarSettings), JsonConvert.SerializeObject (new { EarlierStartTime, EndsMidnight, BadgeMode, BadgeCountActiveEvents }));
			Changed?.Invoke ();
		}
	}
}
