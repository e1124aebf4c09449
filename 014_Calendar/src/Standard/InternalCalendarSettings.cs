using System;
using System.Collections.Generic;
using Calendar.Standard.Contracts;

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
	/// Save raises Changed.
	/// </summary>
	public class InternalCalendarSettings : ICalendarSettings
	{
		static InternalCalendarSettings _current;

		public InternalCalendarSettings ()
		{
			_current = this;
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
		}

		public void Save ()
		{
			Changed?.Invoke ();
		}
	}
}
