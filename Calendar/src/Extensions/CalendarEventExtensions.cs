namespace Extensions
{
	/// <summary>
	/// Alarm mappings between EventKit and the shared models.
	/// </summary>
	public static class CalendarEventAlarmExtensions
	{
	}

	/// <summary>
	/// Recurrence rule mappings between EventKit and the shared models.
	/// </summary>
	public static class CalendarEventRepeatRuleExtensions
	{
	}
}
