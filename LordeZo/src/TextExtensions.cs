using System;
using Utils;

namespace LordeZo
{
	/// <summary>
	/// Dates, enums and titles as text for the screens.
	/// </summary>
	public static class TextExtensions
	{
		/// <summary>
		/// The date in the short date pattern of the current culture.
		/// </summary>
		public static string ToStringD(this DateTime date) => date.ToString("d");

		/// <summary>
		/// Yesterday, Today or Tomorrow for those calendar days, else the short date.
		/// </summary>
		public static string AsRelativeDate(this DateTime date)
		{
			switch ((date.Date - DateTime.Today).Days)
			{
				case -1: return "Yesterday".Translate();
				case 0: return "Today".Translate();
				case 1: return "Tomorrow".Translate();
				default: return date.ToStringD();
			}
		}

		/// <summary>
		/// The value's name, translated.
		/// </summary>
		public static string ToStringEnum(this Enum value) => value.ToString().Translate();

		/// <summary>
		/// The text with its first letter upper case; null and empty stay as they are.
		/// </summary>
		public static string StartCapitalized(this string text) => string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
	}
}
