using System;
using System.Text;

namespace LordeZo.Controls.Extensions
{
	/// <summary>
	/// Caption helpers for the cells: enum names spelled out, and dates told relative to today.
	/// </summary>
	public static class TextExtensions
	{
		/// <summary>
		/// "StartOfWeek" gives "Start Of Week": a space goes before every capital that follows a
		/// letter or digit.
		/// </summary>
		public static string AddSpacesBeforeCapitals(this string text)
		{
			var result = new StringBuilder(text.Length * 2);
			for (var i = 0; i < text.Length; i++)
			{
				if (i > 0 && char.IsUpper(text[i]) && char.IsLetterOrDigit(text[i - 1]))
					result.Append(' ');
				result.Append(text[i]);
			}
			return result.ToString();
		}

		/// <summary>
		/// Today, Tomorrow or Yesterday (as AsRelativeDate gives them), else the long date, followed by the time in timeFormat
		/// when one is given. Within the hour around now, minutesText (its X replaced by the
		/// minutes from now) is used instead when given.
		/// </summary>
		public static string ToRelativeTime(this DateTime value, string timeFormat = null, string minutesText = null)
		{
			var minutes = (value - DateTime.Now).TotalMinutes;
			if (minutesText != null && Math.Abs(minutes) < 60)
				return minutesText.Replace("X", ((int)Math.Round(minutes)).ToString());

			var day = Math.Abs((value.Date - DateTime.Today).Days) <= 1 ? value.AsRelativeDate() : value.ToString("D");
			return timeFormat == null ? day : day + " " + value.ToString(timeFormat);
		}
	}
}
