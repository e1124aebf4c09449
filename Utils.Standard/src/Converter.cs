namespace Utils
{
	/// <summary>
	/// Half of the day on a 12-hour clock.
	/// </summary>
	public enum AMPM
	{
		AM,
		PM
	}

	/// <summary>
	/// Hours between the 24-hour clock (0-23) and the 12-hour clock (1-12 with AM/PM).
	/// </summary>
	public static class Converter
	{
		public static int To12h(int hour24) => hour24 % 12 == 0 ? 12 : hour24 % 12;

		public static int To24h(int hour12, AMPM ampm) => hour12 % 12 + (ampm == AMPM.PM ? 12 : 0);
	}
}
