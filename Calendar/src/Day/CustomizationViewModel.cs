using System;
using System.Collections.Generic;
using System.IO;
using Calendar.Standard.Helpers;

namespace Calendar.Day
{
	/// <summary>
	/// Day backgrounds: the colour set on each date, and the image file put behind a day.
	/// </summary>
	public static class CustomizationViewModel
	{
		public static Dictionary<DateTime, string> Colors { get; } = new Dictionary<DateTime, string> ();

		public static string Image { get; set; }

		public static string BackgroundImagePath (DateTime date)
		{
			return Path.Combine (Directories.Base, "Images", date.ToString ("yyyy-MM-dd"));
		}

		/// <summary>
		/// Copies the current image into the day's background image file.
		/// </summary>
		public static void RefreshBackgroundImage (DateTime date)
		{
			var path = BackgroundImagePath (date);
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.Copy (Image, path, true);
		}
	}
}
