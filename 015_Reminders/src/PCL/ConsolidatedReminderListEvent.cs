using System.Collections.Generic;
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
        #endregion
    }
}
