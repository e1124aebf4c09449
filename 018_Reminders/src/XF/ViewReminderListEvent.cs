using System;
using LordeZo.XF.Pages;
using Reminders.PCL;
using Reminder.Standard.Interfaces;

namespace Reminders.XF
{
    /// <summary>
    /// Page for a single reminder list on a date; Load sets the list, its title and the date.
    /// </summary>
    public class ViewReminderListEvent : UltraContentPage, IViewReminderListEvent
    {
        private string _calendarId;
        private DateTime _date;

        /// <summary>
        /// Called with the reminder the page saved or deleted.
        /// </summary>
        public Action<ReminderEventModel> Saved { get; set; }
        public Action<ReminderEventModel> Deleted { get; set; }

        public ViewReminderListEvent()
        {
        }

        /// <summary>
        /// The page for the given list entry: its list, title and date.
        /// </summary>
        public ViewReminderListEvent(ReminderListEvent listEv)
        {
            Load(listEv.CalendarId, listEv.Title, listEv.Date);
        }

        public void Load(string calendarId, string title, DateTime date)
        {
            _calendarId = calendarId;
            _date = date;
            Title = title;
        }
    }
}
