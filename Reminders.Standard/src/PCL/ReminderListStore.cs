using System.Collections.Generic;
using Utils;

namespace Reminders.PCL
{
    /// <summary>
    /// Keeps the reminder list entries by list id, with the configuration each was saved with, and
    /// the open reminders of all lists once they are prefetched.
    /// </summary>
    public class ReminderListStore
    {
        private readonly Dictionary<string, string> _configurations = new Dictionary<string, string>();
        private List<ReminderEvent> _uncompletedReminders;

        /// <summary>
        /// Reads the open reminders of every list from the repository.
        /// </summary>
        public void PrefetchAllUncompletedReminders()
        {
            _uncompletedReminders = DependencyContainer.Resolve<IReminderRepository>().FetchUncompleted();
        }

        /// <summary>
        /// Keeps the entry's configuration; a deleted entry is removed.
        /// </summary>
        public void Save(ReminderListEvent listEv)
        {
            if (listEv.Deleted)
                _configurations.Remove(listEv.CalendarId);
            else
                _configurations[listEv.CalendarId] = listEv.ConfigurationText;
        }
    }
}
