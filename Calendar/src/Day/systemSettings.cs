namespace Calendar.Day
{
	/// <summary>
	/// The copied day background waiting to be pasted: the colour as text (empty when nothing is
	/// copied) and the image file (null when none).
	/// </summary>
	public static class systemSettings
	{
		public static string BackgroundColor { get; set; } = "";

		public static string BackgroundImage { get; set; }
	}
}
