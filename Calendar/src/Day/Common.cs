using System;
using System.IO;
using Calendar.Standard.Helpers;

namespace Calendar.Day
{
	/// <summary>
	/// Where a day's background files are kept, one file per date.
	/// </summary>
	public static class Common
	{
		public static string ColorPath (DateTime date)
		{
			return Path.Combine (Directories.Base, "Colors", date.ToString ("yyyy-MM-dd"));
		}
	}
}
