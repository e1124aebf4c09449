namespace Calendar.Domain.Firebase
{
	/// <summary>
	/// How a repeat ends: never, after a number of occurrences, or on a date.
	/// </summary>
	public enum RepeatEndType
	{
		Never,
		After,
		On
	}
}
