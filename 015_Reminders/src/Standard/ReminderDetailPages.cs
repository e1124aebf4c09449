namespace Reminders.Standard
{
    /// <summary>
    /// Tabs of the reminder detail page; Count is the number of tabs.
    /// </summary>
    public enum ReminderDetailPages
    {
        Tasks,
        Count
    }
}
