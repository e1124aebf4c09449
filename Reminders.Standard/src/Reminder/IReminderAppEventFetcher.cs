namespace Reminder
{
    /// <summary>
    /// Fetcher of the Reminders app's items, resolved from a child container when one is
    /// registered.
    /// </summary>
    public interface IReminderAppEventFetcher : Calendar.IEventFetcher
    {
    }
}
