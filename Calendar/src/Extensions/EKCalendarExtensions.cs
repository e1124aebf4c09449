using CoreGraphics;
using EventKit;
using LordeZo;
using Calendar.Standard.Domain;

namespace Extensions
{
	/// <summary>
	/// Reads EventKit calendars into the shared calendar model.
	/// </summary>
	public static class EKCalendarExtensions
	{
		public static CalendarType ToCalendarType (this EKCalendarType type)
		{
			switch (type) {
			case EKCalendarType.CalDav:
				return CalendarType.CalDav;
			case EKCalendarType.Exchange:
				return CalendarType.Exchange;
			case EKCalendarType.Subscription:
				return CalendarType.Subscription;
			case EKCalendarType.Birthday:
				return CalendarType.Birthday;
			default:
				return CalendarType.Local;
			}
		}

		/// <summary>
		/// Built-in calendars (birthdays, subscribed holidays) the user cannot change.
		/// </summary>
		public static bool IsSystem (this EKCalendar calendar)
		{
			return calendar.Type == EKCalendarType.Birthday || calendar.Type == EKCalendarType.Subscription;
		}

		public static bool IsRemote (this EKCalendar calendar)
		{
			return calendar.Type == EKCalendarType.CalDav || calendar.Type == EKCalendarType.Exchange;
		}

		public static bool IsLocal (this EKCalendar calendar)
		{
			return calendar.Type == EKCalendarType.Local;
		}

		/// <summary>
		/// The colour's RGBA components as 0-255 channels and a 0-1 alpha.
		/// </summary>
		public static RGBA ToColor (this CGColor color)
		{
			if (color == null)
				return null;
			var c = color.Components;
			if (c.Length < 3)
				return new RGBA ((int)(c [0] * 255), (int)(c [0] * 255), (int)(c [0] * 255), c.Length > 1 ? (float)c [1] : 1f);
			return new RGBA ((int)(c [0] * 255), (int)(c [1] * 255), (int)(c [2] * 255), c.Length > 3 ? (float)c [3] : 1f);
		}
	}
}
