using System;
using System.Globalization;
using System.Linq;

namespace Calendar.Standard.Helper
{
	/// <summary>
	/// Dates and month names in the current culture.
	/// </summary>
	public static class DateTimeHelper
	{
		public static DateTime GetFirstDateOfYear (DateTime date)
		{
			return new DateTime (date.Year, 1, 1);
		}

		/// <summary>
		/// The twelve abbreviated month names.
		/// </summary>
		public static string [] ShortMonthNames => CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames.Take (12).ToArray ();

		/// <summary>
		/// The longest of the month names, for sizing the month column.
		/// </summary>
		public static string MaxMonthTitle ()
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.OrderByDescending (m => m.Length).First ();
		}
	}

	/// <summary>
	/// Month codes and initials used by the year view. A month's code is its number plus two.
	/// </summary>
	public static class CalendarAssist
	{
		public static string GetMonthInitial (int monthIndex)
		{
			var name = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName (monthIndex % 12 + 1);
			return name.Substring (0, 1).ToUpper ();
		}

		public static int GetMonthNameCode (string shortMonthName)
		{
			var index = Array.IndexOf (CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames, shortMonthName);
			return index + 3;
		}

		/// <summary>
		/// True in the first half of the current year.
		/// </summary>
		public static bool IsHalfYear ()
		{
			return DateTime.Today.Month <= 6;
		}
	}

	/// <summary>
	/// Colours of the month bands in the year view.
	/// </summary>
	public interface IViewColorHelper
	{
		LordeZo.RGBA ActiveMonthColor { get; }

		LordeZo.RGBA WorkMonthColor { get; }

		LordeZo.RGBA RestMonthColor { get; }
	}

	public class ViewColorHelper : IViewColorHelper
	{
		public LordeZo.RGBA ActiveMonthColor { get; } = new LordeZo.RGBA (255, 244, 214, 1f);

		public LordeZo.RGBA WorkMonthColor { get; } = new LordeZo.RGBA (255, 255, 255, 1f);

		public LordeZo.RGBA RestMonthColor { get; } = new LordeZo.RGBA (242, 242, 247, 1f);
	}
}
