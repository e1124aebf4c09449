// Stands in for Xamarin.iOS' Foundation date types (NSDate, NSDateComponents, NSCalendar,
// NSTimeZone) on a plain .NET host. NSDate counts seconds since 2001-01-01 00:00:00 UTC; calendars
// work out components in their time zone with the Gregorian calendar.
using System;
using System.Collections.Generic;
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

		public double SecondsSince1970 => SecondsSinceReferenceDate + 978307200;

		public static NSDate Now => new NSDate ();

		public static NSDate DistantFuture => new NSDate (63113904000.0);

		public static NSDate DistantPast => new NSDate (-63114076800.0);

		public static NSDate FromTimeIntervalSinceReferenceDate (double secs) => new NSDate (secs);

		public static NSDate FromTimeIntervalSince1970 (double secs) => new NSDate (secs - 978307200);

		public static NSDate FromTimeIntervalSinceNow (double secs) => new NSDate (Now.SecondsSinceReferenceDate + secs);

		public NSDate AddSeconds (double seconds) => new NSDate (SecondsSinceReferenceDate + seconds);

		public double GetSecondsSince (NSDate anotherDate) => SecondsSinceReferenceDate - anotherDate.SecondsSinceReferenceDate;

		public NSComparisonResult Compare (NSDate other)
		{
			var c = SecondsSinceReferenceDate.CompareTo (other.SecondsSinceReferenceDate);
			return c < 0 ? NSComparisonResult.Ascending : c > 0 ? NSComparisonResult.Descending : NSComparisonResult.Same;
		}

		public NSDate EarlierDate (NSDate anotherDate) => anotherDate.SecondsSinceReferenceDate < SecondsSinceReferenceDate ? anotherDate : this;

		public NSDate LaterDate (NSDate anotherDate) => anotherDate.SecondsSinceReferenceDate > SecondsSinceReferenceDate ? anotherDate : this;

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

	public enum NSComparisonResult : long
	{
		Ascending = -1,
		Same = 0,
		Descending = 1,
	}

	[Flags]
	public enum NSCalendarUnit : ulong
	{
		Era = 2,
		Year = 4,
		Month = 8,
		Day = 16,
		Hour = 32,
		Minute = 64,
		Second = 128,
		Weekday = 512,
		WeekdayOrdinal = 1024,
		Quarter = 2048,
		WeekOfMonth = 4096,
		WeekOfYear = 8192,
		YearForWeakOfYear = 16384,
		Nanosecond = 32768,
		Calendar = 1048576,
		TimeZone = 2097152,
	}

	public enum NSCalendarType
	{
		Gregorian,
	}

	public class NSDateComponents : NSObject
	{
		// The value of a component that is not set.
		public static readonly nint Undefined = nint.MaxValue;

		public nint Era { get; set; } = Undefined;
		public nint Year { get; set; } = Undefined;
		public nint Month { get; set; } = Undefined;
		public nint Day { get; set; } = Undefined;
		public nint Hour { get; set; } = Undefined;
		public nint Minute { get; set; } = Undefined;
		public nint Second { get; set; } = Undefined;
		public nint Nanosecond { get; set; } = Undefined;
		public nint Weekday { get; set; } = Undefined;
		public nint WeekOfYear { get; set; } = Undefined;
		public NSCalendar Calendar { get; set; }
		public NSTimeZone TimeZone { get; set; }

		// The date the components name in their calendar (or the current one), or null when the
		// calendar cannot make a date of them.
		public NSDate Date => (Calendar ?? NSCalendar.CurrentCalendar).DateFromComponents (this);

		public override NSObject Copy () => (NSDateComponents) MemberwiseClone ();
	}

	public class NSCalendar : NSObject
	{
		public NSCalendar (NSCalendarType calendarType) { }

		// A new calendar each time, in the default time zone, as callers change its zone.
		public static NSCalendar CurrentCalendar => new NSCalendar (NSCalendarType.Gregorian);

		NSTimeZone timeZone;

		public NSTimeZone TimeZone {
			get => timeZone ?? NSTimeZone.DefaultTimeZone;
			set => timeZone = value;
		}

		public string Identifier => "gregorian";

		DateTime ToWallClock (NSDate date)
		{
			var utc = (DateTime) date;
			return DateTime.SpecifyKind (utc.AddSeconds (TimeZone.SecondsFromGMT (date)), DateTimeKind.Unspecified);
		}

		public NSDateComponents Components (NSCalendarUnit unitFlags, NSDate fromDate)
		{
			var t = ToWallClock (fromDate);
			var c = new NSDateComponents ();
			if (unitFlags.HasFlag (NSCalendarUnit.Era))
				c.Era = 1;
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
			if (unitFlags.HasFlag (NSCalendarUnit.Nanosecond))
				c.Nanosecond = (nint) ((t.Ticks % TimeSpan.TicksPerSecond) * 100);
			if (unitFlags.HasFlag (NSCalendarUnit.Weekday))
				c.Weekday = (int) t.DayOfWeek + 1;
			if (unitFlags.HasFlag (NSCalendarUnit.WeekOfYear))
				c.WeekOfYear = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear (t, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
			if (unitFlags.HasFlag (NSCalendarUnit.Calendar))
				c.Calendar = this;
			if (unitFlags.HasFlag (NSCalendarUnit.TimeZone))
				c.TimeZone = TimeZone;
			return c;
		}

		public NSDateComponents Components (NSTimeZone timezone, NSCalendarUnit unitFlags, NSDate fromDate)
		{
			var cal = new NSCalendar (NSCalendarType.Gregorian) { TimeZone = timezone };
			return cal.Components (unitFlags, fromDate);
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
				.AddSeconds (Part (comps.Second, 0))
				.AddTicks (Part (comps.Nanosecond, 0) / 100);
			var zone = comps.TimeZone ?? TimeZone;
			var offset = zone.Info.GetUtcOffset (t);
			return (NSDate) DateTime.SpecifyKind (t - offset, DateTimeKind.Utc);
		}

		public NSDate DateByAddingComponents (NSDateComponents comps, NSDate date)
		{
			var t = ToWallClock (date)
				.AddYears ((int) Part (comps.Year, 0))
				.AddMonths ((int) Part (comps.Month, 0))
				.AddDays (Part (comps.Day, 0))
				.AddHours (Part (comps.Hour, 0))
				.AddMinutes (Part (comps.Minute, 0))
				.AddSeconds (Part (comps.Second, 0));
			return (NSDate) DateTime.SpecifyKind (t - TimeZone.Info.GetUtcOffset (t), DateTimeKind.Utc);
		}

		public NSDate StartOfDayForDate (NSDate date)
		{
			var t = ToWallClock (date).Date;
			return (NSDate) DateTime.SpecifyKind (t - TimeZone.Info.GetUtcOffset (t), DateTimeKind.Utc);
		}
	}

	public class NSTimeZone : NSObject
	{
		internal TimeZoneInfo Info { get; }

		NSTimeZone (TimeZoneInfo info)
		{
			Info = info;
		}

		public NSTimeZone (string name) : this (Find (name) ?? throw new ArgumentException ("Unknown time zone: " + name)) { }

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

		public static NSTimeZone FromGMT (nint seconds)
		{
			var offset = TimeSpan.FromSeconds ((long) seconds);
			var id = "GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString ("hhmm");
			return new NSTimeZone (TimeZoneInfo.CreateCustomTimeZone (id, offset, id, id));
		}

		static NSTimeZone defaultTimeZone;

		public static NSTimeZone DefaultTimeZone {
			get => defaultTimeZone ?? LocalTimeZone;
			set => defaultTimeZone = value;
		}

		public static NSTimeZone LocalTimeZone => new NSTimeZone (TimeZoneInfo.Local);

		public static NSTimeZone SystemTimeZone => new NSTimeZone (TimeZoneInfo.Local);

		public static string [] KnownTimeZoneNames => TimeZoneInfo.GetSystemTimeZones ().Select (z => z.Id).ToArray ();

		public string Name => Info.Id;

		public nint GetSecondsFromGMT (NSDate date) => SecondsFromGMT (date);

		public nint SecondsFromGMT (NSDate date) => (nint) (long) Info.GetUtcOffset ((DateTime) date).TotalSeconds;

		public bool IsDaylightSavingsTime (NSDate date) => Info.IsDaylightSavingTime ((DateTime) date);

		public string Abbreviation () => Abbreviation (NSDate.Now);

		public string Abbreviation (NSDate date)
		{
			var offset = Info.GetUtcOffset ((DateTime) date);
			return offset == TimeSpan.Zero ? "GMT" : "GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString (offset.Minutes == 0 ? "%h" : "h\\:mm");
		}

		public override bool Equals (object obj) => obj is NSTimeZone other && other.Info.Id == Info.Id;

		public override int GetHashCode () => Info.Id.GetHashCode ();

		public override string ToString () => Name;
	}
}
