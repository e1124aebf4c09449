using UIKit;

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
	}
}
