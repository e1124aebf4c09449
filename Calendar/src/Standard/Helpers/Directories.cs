using System;
using System.IO;
using Foundation;

namespace Calendar.Standard.Helpers
{
	/// <summary>
	/// Folders the calendar writes to. AppGroup is the folder shared with the widgets, null until
	/// the app sets it; Base is that folder, or the app's documents folder without one (made
	/// where the host has none yet).
	/// </summary>
	public static class Directories
	{
		public static string AppGroup { get; set; }

		public static string Base => AppGroup ?? Environment.GetFolderPath (Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);

		public static string Append (this string folder, string name)
		{
			return Path.Combine (folder, name);
		}

		public static NSUrl ToNSUrl (this string path)
		{
			return NSUrl.FromFilename (path);
		}
	}
}
