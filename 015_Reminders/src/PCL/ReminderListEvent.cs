using System.Collections.Generic;
using Utils;
using Calendar;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    /// <summary>
    /// Calendar entry standing for a single reminder list on a given day.
    /// </summary>
    public class ReminderListEvent : BaseEvent
    {
        #region Member Variables
        private List<ReminderEvent> _reminders;
        #endregion

        #region Properties
        public List<ReminderEvent> Reminders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _reminders; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the calendar id to the base default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderListEvent()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderListEvent(string calendarId) : base(calendarId)
        {

        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddReminder(ReminderEvent reminder)
        {
            // Created lazily on the first add; Reminders is null until then.
            if (_reminders == null)
                _reminders = new List<ReminderEvent>();
            _reminders.Add(reminder);
        }
        #endregion
    }
}
