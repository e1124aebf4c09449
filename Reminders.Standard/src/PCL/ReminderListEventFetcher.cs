using System;
using Calendar;
using Utils;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using LordeZo;
using Reminder.Standard.Interfaces;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    /// <summary>
    /// Supplies a day's reminders from the default list, plus, when it has any, one entry standing
    /// for the list itself.
    /// </summary>
    public class ReminderListEventFetcher : IEventFetcher
    {
        #region Member Variables
        private IReminderRequestManager _manager;
        private IReminderRepository _repository;
        private IInAppPurchaseService _inAppService;
        private ICalendarHelper _calendarHelper;
        private ReminderListStore _store;
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderListEventFetcher()
        {
            // Dependencies are resolved once at construction, so they must be registered before
            // the first fetcher is built.
            _manager = DependencyContainer.Resolve<IReminderRequestManager>();
            _repository = DependencyContainer.Resolve<IReminderRepository>();
            _inAppService = DependencyContainer.Resolve<IInAppPurchaseService>();
            _calendarHelper = DependencyContainer.Resolve<ICalendarHelper>();
            _store = DependencyContainer.Resolve<ReminderListStore>();
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<List<IEvent>> IEventFetcher.FetchEvents(DateTime date, CalendarDisplayType builderType)
        {
            // Runs on a worker thread; the repository and calendar helper are called off the
            // caller's thread.
            return Task.Factory.StartNew(() =>
            {
                var calendarId = _repository.DefaultCalendarId;
                // Without authorization or a default list the result is an empty list, never null.
                if (_manager.Authorized() && !string.IsNullOrEmpty(_repository.DefaultCalendarId))
                {
                    //we only return the reminders for a single list calendar if it is listed.
                    var reminders = _repository.Fetch(calendarId, date);
                    var events = reminders.Cast<BaseEvent>().ToList();

                    var calendar = _calendarHelper.GetCalendar(calendarId);
                    // Falls back to the translated generic title when the calendar has no name.
                    var title = calendar.Name ?? "Reminders".Translate();
                    // The list entry of a day with reminders is appended after them, so it always
                    // comes last in the result; it holds the day's reminders, which its painter draws.
                    var listEv = new ReminderListEvent(calendarId) { Color = calendar.CGColor.ToRGBA(), Title = title, Completed = false, Date = date,
                        Store = _store, Calendar = new ReminderList(calendarId, title, _store) };
                    reminders.ForEach(listEv.AddReminder);
                    if (reminders.Count > 0)
                        events.Add(listEv);

                    return events.Cast<IEvent>().ToList();
                }
                return new List<IEvent>();
            });
        }
        #endregion
    }
}
