using System;
using Calendar.Standard.ViewModels;

namespace Reminders.Standard
{
    /// <summary>
    /// A reminder list entry as a list row: its priority, the date it sorts by and the marks it
    /// shows.
    /// </summary>
    public class TotalReminderEventModel : EventModel
    {
        public int Priority { get; set; }
        public bool ShowAsFree { get; set; }
        public DateTime? ReminderSortDate { get; set; }
        public bool HasAlerts { get; set; }
        public string ItemText { get; set; }
        public bool HasRecurrence { get; set; }
    }
}
