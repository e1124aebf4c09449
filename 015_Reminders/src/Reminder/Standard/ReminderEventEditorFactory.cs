namespace Reminder.Standard
{
    /// <summary>
    /// Factory of reminder editors, registered as a single instance.
    /// </summary>
    public interface IReminderEventEditorFactory
    {
    }

    public class ReminderEventEditorFactory : IReminderEventEditorFactory
    {
    }
}
