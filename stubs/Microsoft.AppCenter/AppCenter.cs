// Stands in for the Microsoft.AppCenter packages (AppCenter, Analytics, Crashes): the project imports
// their namespaces but calls no member here, so nothing is sent anywhere.
namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public class Analytics
	{
	}
}

namespace Microsoft.AppCenter.Crashes
{
	public class Crashes
	{
	}
}
