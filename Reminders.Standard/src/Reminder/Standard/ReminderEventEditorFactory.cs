using Reminders.PCL;
using Utils;

namespace Reminder.Standard
{
    /// <summary>
    /// Factory of reminder editors, registered as a single instance.
    /// </summary>
    public interface IReminderEventEditorFactory
    {
        /// <summary>
        /// An editor that adds a reminder.
        /// </summary>
        IReminderEventEditor Create();
    }

    public class ReminderEventEditorFactory : IReminderEventEditorFactory
    {
        public IReminderEventEditor Create() => DependencyContainer.Resolve<IReminderEventEditor>();
    }
}
