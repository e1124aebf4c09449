// Stands in for the Microsoft.AppCenter packages (AppCenter, Analytics, Crashes): nothing is sent
// anywhere, every call does nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		public static void Start (string appSecret, params Type [] services)
		{
		}
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public class Analytics
	{
		public static void TrackEvent (string name, IDictionary<string, string> properties = null)
		{
		}
	}
}

namespace Microsoft.AppCenter.Crashes
{
	public class Crashes
	{
		public static void TrackError (Exception exception, IDictionary<string, string> properties = null)
		{
		}
	}
}
