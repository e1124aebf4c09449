namespace Reminder.Standard
{
    /// <summary>
    /// Creator of reminder list entries, registered as a single instance.
    /// </summary>
    public interface IReminderListEventCreator
    {
    }

    public class ReminderListEventCreator : IReminderListEventCreator
    {
    }

    /// <summary>
    /// Creator of combined reminder list entries, registered as a single instance.
    /// </summary>
    public interface IConsolidatedReminderListEventCreator
    {
    }

    public class ConsolidatedReminderListEventCreator : IConsolidatedReminderListEventCreator
    {
    }
}
