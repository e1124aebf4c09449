// Stands in for Xamarin.iOS' Foundation date types (NSDate, NSDateComponents, NSCalendar,
// NSTimeZone) on a plain .NET host. NSDate counts seconds since 2001-01-01 00:00:00 UTC; calendars
// work out components in their time zone with the Gregorian calendar.
using System;

namespace Foundation
{
	public class NSDate : NSObject
	{
		internal static readonly DateTime ReferenceDate = new DateTime (2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		NSDate (double seconds)
		{
			SecondsSinceReferenceDate = seconds;
		}

		public double SecondsSinceReferenceDate { get; }

		public static NSDate FromTimeIntervalSinceReferenceDate (double secs) => new NSDate (secs);

		// A local or unspecified DateTime is read as local time; the result is a UTC DateTime.
		public static explicit operator NSDate (DateTime dt)
		{
			var utc = dt.Kind == DateTimeKind.Utc ? dt : dt.ToUniversalTime ();
			return new NSDate ((utc - ReferenceDate).Ticks / (double) TimeSpan.TicksPerSecond);
		}

		public static explicit operator DateTime (NSDate d)
		{
			var secs = d.SecondsSinceReferenceDate;
			if (secs < -63113904000.0)
				return DateTime.MinValue;
			if (secs > 252423993599.0)
				return DateTime.MaxValue;
			return ReferenceDate.AddTicks ((long) Math.Round (secs * TimeSpan.TicksPerSecond));
		}
	}

	[Flags]
	public enum NSCalendarUnit : ulong
	{
		Year = 4,
		Month = 8,
		Day = 16,
		Hour = 32,
		Minute = 64,
		Second = 128,
	}

	public class NSDateComponents : NSObject
	{
		// The value of a component that is not set.
		public static readonly nint Undefined = nint.MaxValue;

		public nint Year { get; set; } = Undefined;
		public nint Month { get; set; } = Undefined;
		public nint Day { get; set; } = Undefined;
		public nint Hour { get; set; } = Undefined;
		public nint Minute { get; set; } = Undefined;
		public nint Second { get; set; } = Undefined;
		public NSCalendar Calendar { get; set; }
		public NSTimeZone TimeZone { get; set; }

		// The date the components name in their calendar (or the current one).
		public NSDate Date => (Calendar ?? NSCalendar.CurrentCalendar).DateFromComponents (this);
	}

	public class NSCalendar : NSObject
	{
		// A new calendar each time, in the default time zone, as callers change its zone.
		public static NSCalendar CurrentCalendar => new NSCalendar ();

		NSTimeZone timeZone;

		public NSTimeZone TimeZone {
			get => timeZone ?? NSTimeZone.DefaultTimeZone;
			set => timeZone = value;
		}

		DateTime ToWallClock (NSDate date)
		{
			var utc = (DateTime) date;
			return DateTime.SpecifyKind (utc.AddSeconds (TimeZone.GetSecondsFromGMT (date)), DateTimeKind.Unspecified);
		}

		public NSDateComponents Components (NSCalendarUnit unitFlags, NSDate fromDate)
		{
			var t = ToWallClock (fromDate);
			var c = new NSDateComponents ();
			if (unitFlags.HasFlag (NSCalendarUnit.Year))
				c.Year = t.Year;
			if (unitFlags.HasFlag (NSCalendarUnit.Month))
				c.Month = t.Month;
			if (unitFlags.HasFlag (NSCalendarUnit.Day))
				c.Day = t.Day;
			if (unitFlags.HasFlag (NSCalendarUnit.Hour))
				c.Hour = t.Hour;
			if (unitFlags.HasFlag (NSCalendarUnit.Minute))
				c.Minute = t.Minute;
			if (unitFlags.HasFlag (NSCalendarUnit.Second))
				c.Second = t.Second;
			return c;
		}

		static long Part (nint value, long fallback) => value == NSDateComponents.Undefined ? fallback : (long) value;

		// Unset components count as the start of their unit (year 1, January, day 1, midnight);
		// values out of range carry over into the larger units.
		public NSDate DateFromComponents (NSDateComponents comps)
		{
			var t = new DateTime (1, 1, 1, 0, 0, 0, DateTimeKind.Unspecified)
				.AddYears ((int) Part (comps.Year, 1) - 1)
				.AddMonths ((int) Part (comps.Month, 1) - 1)
				.AddDays (Part (comps.Day, 1) - 1)
				.AddHours (Part (comps.Hour, 0))
				.AddMinutes (Part (comps.Minute, 0))
				.AddSeconds (Part (comps.Second, 0));
			var zone = comps.TimeZone ?? TimeZone;
			var offset = zone.Info.GetUtcOffset (t);
			return (NSDate) DateTime.SpecifyKind (t.Ticks < offset.Ticks ? DateTime.MinValue : t - offset, DateTimeKind.Utc);
		}
	}

	public class NSTimeZone : NSObject
	{
		internal TimeZoneInfo Info { get; }

		NSTimeZone (TimeZoneInfo info)
		{
			Info = info;
		}

		static NSTimeZone defaultTimeZone;

		// The host's local time zone until one is set (a test sets it as the device moving zone).
		public static NSTimeZone DefaultTimeZone {
			get => defaultTimeZone ?? new NSTimeZone (TimeZoneInfo.Local);
			set => defaultTimeZone = value;
		}

		public string Name => Info.Id;

		// Null when no zone has that name.
		public static NSTimeZone FromName (string tzName) => TimeZoneInfo.TryFindSystemTimeZoneById (tzName, out var info) ? new NSTimeZone (info) : null;

		public nint GetSecondsFromGMT (NSDate date) => (nint) (long) Info.GetUtcOffset ((DateTime) date).TotalSeconds;
	}
}
