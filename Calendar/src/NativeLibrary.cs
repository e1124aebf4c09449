namespace Calendar
{
	/// <summary>
	/// The event menus' values: the delays in minutes, the completion colours (Xamarin.Forms colour
	/// names) and where spam is reported.
	/// </summary>
	public static class NativeLibrary
	{
		public static readonly string [] EntryTextColor = { "Red", "Orange", "Yellow", "Green", "Blue", "Black", "Transparent" };

		public const string ReportSpamEmail = "spam@icloud.com";

		public static class DelayInMinutes
		{
			public const int OneHour = 60, TwoHours = 120, OneDay = 24 * 60;
		}
	}
}
