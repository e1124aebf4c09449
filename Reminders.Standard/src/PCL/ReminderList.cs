using Utils;
using Calendar;

namespace Reminders.PCL
{
    /// <summary>
    /// A reminder list as its list entries see it: its id, its name and the store it lives in.
    /// </summary>
    public class ReminderList
    {
        public ReminderList(string id, string name, ReminderListStore store)
        {
            Id = id;
            Name = name;
            Store = store;
        }

        public string Id { get; }
        public string Name { get; }
        public ReminderListStore Store { get; }

        /// <summary>
        /// When set, the list's entries leave completed reminders out.
        /// </summary>
        public bool HideCompletedReminders { get; set; }

        /// <summary>
        /// False once the list is gone from the device calendars.
        /// </summary>
        public bool Exists => DependencyContainer.Resolve<ICalendarHelper>().GetCalendar(Id) != null;
    }
}
