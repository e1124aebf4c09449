using System;
using LordeZo.XF.Pages;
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

        public void Load(string calendarId, string title, DateTime date)
        {
            _calendarId = calendarId;
            _date = date;
            Title = title;
        }
    }
}
