using System;

namespace Calendar.Standard.XF.Setup
{
	/// <summary>
	/// Names of the messages the calendar screens send each other.
	/// </summary>
	public static class Messages
	{
		public const string CalendarChanged = "CalendarChanged";

		public const string CalendarCreateListDetail = "CalendarCreateListDetail";
	}

	/// <summary>
	/// Hooks the app delegate fills in so calendar code can reach the running app.
	/// </summary>
	public static class CalendarAppdelgateOverrides
	{
		/// <summary>
		/// Rebuilds the primary page; set by the primary page when it is created.
		/// </summary>
		public static Action RefreshPrimaryPage { get; set; }
	}
}
