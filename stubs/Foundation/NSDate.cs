// Stands in for Xamarin.iOS' Foundation date types (NSDate, NSDateComponents, NSCalendar,
// NSTimeZone) on a plain .NET host. NSDate counts seconds since 2001-01-01 00:00:00 UTC; calendars
// work out components in their time zone with the Gregorian calendar.
using System;
using System.Linq;

namespace Foundation
{
	public class NSDate : NSObject
	{
		internal static readonly DateTime ReferenceDate = new DateTime (2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public NSDate () : this ((DateTime.UtcNow - ReferenceDate).TotalSeconds) { }

		NSDate (double seconds)
		{
			SecondsSinceReferenceDate = seconds;
		}

		public double SecondsSinceReferenceDate { get; }

		public static NSDate Now => new NSDate ();

		public static NSDate FromTimeIntervalSinceReferenceDate (double secs) => new NSDate (secs);

		public NSDate AddSeconds (double seconds) => new NSDate (SecondsSinceReferenceDate + seconds);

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

		public override bool Equals (object obj) => obj is NSDate other && other.SecondsSinceReferenceDate == SecondsSinceReferenceDate;

		public override int GetHashCode () => SecondsSinceReferenceDate.GetHashCode ();

		public override string ToString () => ((DateTime) this).ToString ("yyyy-MM-dd HH:mm:ss") + " +0000";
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
			return DateTime.SpecifyKind (utc.AddSeconds (TimeZone.SecondsFromGMT (date)), DateTimeKind.Unspecified);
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

		static TimeZoneInfo Find (string name)
		{
			if (string.IsNullOrEmpty (name))
				return null;
			if (TimeZoneInfo.TryFindSystemTimeZoneById (name, out var info))
				return info;
			if (name == TimeZoneInfo.Local.StandardName || name == TimeZoneInfo.Local.DaylightName)
				return TimeZoneInfo.Local;
			return TimeZoneInfo.GetSystemTimeZones ().FirstOrDefault (z => z.StandardName == name || z.DaylightName == name);
		}

		// Null when no time zone bears the name.
		public static NSTimeZone FromName (string tzName)
		{
			var info = Find (tzName);
			return info == null ? null : new NSTimeZone (info);
		}

		static NSTimeZone defaultTimeZone;

		public static NSTimeZone DefaultTimeZone {
			get => defaultTimeZone ?? LocalTimeZone;
			set => defaultTimeZone = value;
		}

		public static NSTimeZone LocalTimeZone => new NSTimeZone (TimeZoneInfo.Local);

		public string Name => Info.Id;

		public nint GetSecondsFromGMT (NSDate date) => SecondsFromGMT (date);

		public nint SecondsFromGMT (NSDate date) => (nint) (long) Info.GetUtcOffset ((DateTime) date).TotalSeconds;

		public override bool Equals (object obj) => obj is NSTimeZone other && other.Info.Id == Info.Id;

		public override int GetHashCode () => Info.Id.GetHashCode ();

		public override string ToString () => Name;
	}
}
