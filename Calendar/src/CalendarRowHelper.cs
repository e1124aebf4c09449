using System;
using System.Globalization;

namespace Calendar
{
	/// <summary>
	/// Day cell sizes and labels for the year rows: cells are as high as they are wide, never
	/// lower than MinDayHeight.
	/// </summary>
	public class CalendarRowHelper : ICalendarRowHelper
	{
		public nfloat MinDayHeight => 14;

		public bool ShowDayNames => true;

		public bool UseMonthNames => true;

		public nfloat GetDayHeightByWidth (nfloat width, DateTime date)
		{
			return width > MinDayHeight ? width : MinDayHeight;
		}

		public string GetDayOfWeekInitial (DayOfWeek day)
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName (day).Substring (0, 1);
		}
	}
}
