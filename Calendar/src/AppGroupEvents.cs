/*
 * Holds what SaveToAppGroup serializes for the widgets: captions, today's events, and font sizes,
 * all-day limits, day counts and time flags for the lock, small, medium and large layouts.
 */
namespace Calendar
{
    class AppGroupEvents
    {
		public bool enabled;
		public string enableCaption;
		public string noEventsCaption;
		public string noMoreEventsCaption;
		public float lockFontSize;
		public int lockMaxAllDayEvents;
		/// <summary>
		/// SaveToAppGroup never sets the wrap fields or smallMaxAllDayEvents, so they serialize as
		/// 0.
		/// </summary>
		public int lockAllDayEventsWrap;
		public int lockDays;
		public bool lockStartTime;
		public bool lockEndTime;
		public float smallFontSize;
		public int smallMaxAllDayEvents;
		public int smallAllDayEventsWrap;
		public float mediumFontSize;
		public int mediumMaxAllDayEvents;
		public int mediumAllDayEventsWrap;
		public int mediumDays;
		public bool mediumStartTime;
		public bool mediumEndTime;
		public bool mediumShortDays;
		public bool mediumShortMonths;
		public float largeFontSize;
		public int largeDays;
		public AppGroupEvent[] events;
	}
}
