using System;
using LordeZo.XF.Pages;
using Reminders.PCL;
using Reminder.Standard.Interfaces;

namespace Reminders.XF
{
    /// <summary>
    /// The reminder list page for a single list on a date; Load sets the list, its title and the
    /// date.
    /// </summary>
    public class ViewReminderListEvent : ViewConsolidatedReminderListEvent, IViewReminderListEvent
    {
        /// <summary>
        /// The list entry's editor hands in what keeps or drops the entry's own settings; the tree
        /// has no page for those settings, so nothing here calls them.
        /// </summary>
        public Action<ReminderEventModel> Saved { get; set; }
        public Action<ReminderEventModel> Deleted { get; set; }

        public ViewReminderListEvent() : base(DateTime.Today)
        {
        }

        /// <summary>
        /// The page for the given list entry: its list, title and date.
        /// </summary>
        public ViewReminderListEvent(ReminderListEvent listEv) : base(listEv.Date)
        {
            Load(listEv.CalendarId, listEv.Title, listEv.Date);
        }

        /// <summary>
        /// The page keeps its list's title.
        /// </summary>
        protected override void OnAppearing()
        {
            var title = Title;
            base.OnAppearing();
            Title = title;
        }

        public void Load(string calendarId, string title, DateTime date)
        {
            CalendarId = calendarId;
            LoadAsync(date);
            Title = title;
        }
    }
}
