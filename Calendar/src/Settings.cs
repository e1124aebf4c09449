using UIKit;
using Utils;
using Xamarin.Essentials;

namespace Calendar
{
	/// <summary>
	/// Look of the calendar views and the app-group switches.
	/// </summary>
	public static class Settings
	{
		public static UIColor BackgroundColor { get; set; } = UIColor.White;

		public static UIColor AccentBackgroundColor { get; set; } = UIColor.FromRGB (242, 242, 247);

		public static UIColor GridLineColor { get; set; } = UIColor.FromRGB (209, 209, 214);

		public static UIColor SaturdayColor { get; set; } = UIColor.FromRGB (255, 240, 240);

		public static UIFont YearViewMonthFont { get; set; } = UIFont.SystemFontOfSize (12);

		public static UIFont YearViewDayFont { get; set; } = UIFont.SystemFontOfSize (10);

		public static UIFont SourceRheinsbergFontFamilyMedium { get; set; } = UIFont.SystemFontOfSize (12);

		/// <summary>
		/// Whether today's events are written for the lock-screen widget.
		/// </summary>
		public static bool ShowTodaysEventsOnLockScreenEnabled { get; set; }

		/// <summary>
		/// Whether the event menu offers each feature (1 on, 0 off), kept in the preferences and on
		/// until turned off; Birthdays is the switch for the contacts' dates in the calendar.
		/// </summary>
		public static Setting<int> ShowCompleted { get; } = Stored (nameof (ShowCompleted));

		public static Setting<int> ShowDelayed { get; } = Stored (nameof (ShowDelayed));

		public static Setting<int> ShowMaps { get; } = Stored (nameof (ShowMaps));

		public static Setting<int> ShowCategoryTags { get; } = Stored (nameof (ShowCategoryTags));

		public static Setting<int> ShowColorCompleted { get; } = Stored (nameof (ShowColorCompleted));

		public static Setting<int> Birthdays { get; } = Setting.Create<int> (value => {
			InternalSettings.ShowContactDates = value == 1;
			Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings> ().Save ();
			// The calendar is read again, with or without the contacts' dates.
			Utils.Standard.Container.DI.Resolve<LordeZo.XF.Controls.Helpers.IMessagingHelper> ().Send (Calendar.Standard.XF.Setup.Messages.CalendarChanged);
		}, () => InternalSettings.ShowContactDates ? 1 : 0);

		static Setting<int> Stored (string key) => Setting.Create<int> (value => Preferences.Set (key, value), () => Preferences.Get (key, 1));
	}
}
