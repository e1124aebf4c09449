using System.Collections.Generic;
using System.Linq;
using Utils;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    /// <summary>
    /// Groups several reminder lists into one calendar entry; the calendar id is passed on to the
    /// base event.
    /// </summary>
    public class ConsolidatedReminderListEvent : BaseEvent
    {
        #region Member Variables
        private List<ReminderEvent> _reminders;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the live list, or null when nothing was added.
        /// </summary>
        public List<ReminderEvent> Reminders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _reminders; }
        }

        /// <summary>
        /// When set, the entry leaves completed reminders out.
        /// </summary>
        public bool HideCompletedReminders { get; set; }
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConsolidatedReminderListEvent(string calendarId) : base(calendarId)
        {

        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReminder(ReminderEvent reminder)
        {
            // The list is created on the first add, so Reminders stays null until something is
            // added.
            if (_reminders == null)
                _reminders = new List<ReminderEvent>();
            _reminders.Add(reminder);
        }

        /// <summary>
        /// The reminders of the merged lists, each carrying this entry's configuration for its
        /// painter.
        /// </summary>
        public override object Populate()
        {
            var configuration = new Configuration();
            var reminders = (_reminders ?? new List<ReminderEvent>()).ToArray();
            foreach (var reminder in reminders)
                reminder.Configuration = configuration;
            return reminders;
        }

        /// <summary>
        /// Adds the open reminders of every list that this entry does not hold yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrefetchUncompletedReminders()
        {
            foreach (var reminder in DependencyContainer.Resolve<IReminderRepository>().FetchUncompleted())
                if (_reminders == null || !_reminders.Any(r => r.Id == reminder.Id))
                    AddReminder(reminder);
        }
        #endregion

        /// <summary>
        /// How the merged entry shows its reminders.
        /// </summary>
        public class Configuration : ReminderListEvent.Configuration
        {
        }
    }
}
