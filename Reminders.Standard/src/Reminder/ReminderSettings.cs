namespace Reminder
{
    /// <summary>
    /// Reminder settings; RepeatDefaultValues is imported statically by the calendar menu items.
    /// </summary>
    public static class ReminderSettings
    {
        public static class RepeatDefaultValues
        {
        }
    }
}
