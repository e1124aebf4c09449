// Stands in for the Xamarin.Essentials parts the project uses (Preferences, AppInfo): Preferences
// keep values in memory for the life of the process; there is no settings screen to open here.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
	public static class Preferences
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static void Set (string key, bool value)
		{
			lock (values)
				values [key] = value;
		}

		public static bool Get (string key, bool defaultValue)
		{
			lock (values)
				return values.TryGetValue (key, out var v) && v is bool b ? b : defaultValue;
		}

		public static void Set (string key, string value)
		{
			lock (values)
				values [key] = value;
		}

		public static string Get (string key, string defaultValue)
		{
			lock (values)
				return values.TryGetValue (key, out var v) && v is string s ? s : defaultValue;
		}

		public static void Set (string key, int value)
		{
			lock (values)
				values [key] = value;
		}

		public static int Get (string key, int defaultValue)
		{
			lock (values)
				return values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		}
	}

	public static class AppInfo
	{
		public static void ShowSettingsUI ()
		{
		}
	}
}
