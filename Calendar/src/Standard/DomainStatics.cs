namespace Calendar.Standard.Domain
{
	/// <summary>
	/// Fixed values of the calendar domain, imported with using static.
	/// </summary>
	public static class Constants
	{
		public static bool IS_IOS14 => UIKit.UIDevice.CurrentDevice.CheckSystemVersion(14, 0);
	}

	/// <summary>
	/// Helpers of the calendar domain, imported with using static.
	/// </summary>
	public static class Utils
	{
	}
}
