namespace Calendar.Standard.Domain
{
	/// <summary>
	/// Fixed values of the calendar domain, imported with using static.
	/// </summary>
	public static class Constants
	{
	}

	/// <summary>
	/// Helpers of the calendar domain, imported with using static.
	/// </summary>
	public static class Utils
	{
	}
}
