using System;
using Foundation;

namespace Extensions
{
	/// <summary>
	/// Conversions between NSDate / NSDateComponents and DateTime.
	/// </summary>
	public static class NSDateExtensions
	{
		static readonly DateTime ReferenceDate = new DateTime (2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// The date as wall-clock time in the calendar's time zone.
		/// </summary>
		public static DateTime ToDateTime (this NSDate date, NSCalendar calendar)
		{
			var utc = ReferenceDate.AddSeconds (date.SecondsSinceReferenceDate);
			var zone = calendar?.TimeZone;
			if (zone == null)
				return utc.ToLocalTime ();
			return DateTime.SpecifyKind (utc.AddSeconds (zone.GetSecondsFromGMT (date)), DateTimeKind.Unspecified);
		}

		/// <summary>
		/// The date as local wall-clock time.
		/// </summary>
		public static DateTime FromNSDate (this NSDate date)
		{
			return ToDateTime (date, null);
		}

		/// <summary>
		/// The moment as local time, as the pages show it; null stays null. The zone only tells how
		/// the date was written and does not move the moment.
		/// </summary>
		public static DateTime? ToUnixTime (this NSDate date, NSTimeZone timeZone)
		{
			if (date == null)
				return null;
			return ReferenceDate.AddSeconds (date.SecondsSinceReferenceDate).ToLocalTime ();
		}

		/// <summary>
		/// The components as local time; missing components count as their least value.
		/// </summary>
		public static DateTime? ToUnixTime (this NSDateComponents components)
		{
			if (components == null)
				return null;
			return new DateTime (Part (components.Year, 1), Part (components.Month, 1), Part (components.Day, 1),
				Part (components.Hour, 0), Part (components.Minute, 0), Part (components.Second, 0), DateTimeKind.Local);
		}

		/// <summary>
		/// A component's value, or the given least value when the component is undefined.
		/// </summary>
		static int Part (nint value, int least)
		{
			return value == NSDateComponents.Undefined || value < least ? least : (int)value;
		}

		public static NSDateComponents ToCalendarComponents (this DateTime? date)
		{
			if (date == null)
				return null;
			var local = date.Value.Kind == DateTimeKind.Utc ? date.Value.ToLocalTime () : date.Value;
			return new NSDateComponents {
				Year = local.Year,
				Month = local.Month,
				Day = local.Day,
				Hour = local.Hour,
				Minute = local.Minute,
				Second = local.Second
			};
		}

		public static NSDate ToNSDate (this DateTime? date)
		{
			if (date == null)
				return null;
			var utc = date.Value.Kind == DateTimeKind.Local ? date.Value.ToUniversalTime () : DateTime.SpecifyKind (date.Value, DateTimeKind.Utc);
			return NSDate.FromTimeIntervalSinceReferenceDate ((utc - ReferenceDate).TotalSeconds);
		}
	}
}
