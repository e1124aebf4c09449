namespace Reminder.Standard
{
    /// <summary>
    /// Reminder utilities, registered as a single instance.
    /// </summary>
    public interface IReminderUtils
    {
    }

    public class ReminderUtils : IReminderUtils
    {
    }
}
