using LordeZo;
using LordeZo.Helpers;
using LordeZo.XF.Controls;
using LordeZo.XF.Pages;
using Reminders.PCL;
using Reminders.Standard;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using AutoMapper;
using Reminder.Standard;
using Utils;
using Xamarin.Forms;

namespace Reminders.XF
{
    public class ViewConsolidatedReminderListEvent : UltraContentPage, IViewConsolidatedReminderListEvent
    {
        private DateTime _date;
        private ListView _listView;
        private bool _updateRequired;
        private readonly IColorModeHelper _colorModeHelper;
        private readonly IReminderRequestManager _reminderRequestManager;
        private readonly IPageHelper _pageHelper;

        private IReminderRepository Repository => DependencyContainer.Resolve<IReminderRepository>();
        private IMapper Mapper => DependencyContainer.Resolve<IMapper>();

        /// <summary>
        /// The one list the page shows; null shows every list.
        /// </summary>
        protected string CalendarId { get; set; }

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewConsolidatedReminderListEvent(
            IColorModeHelper colorModeHelper,
            IPageHelper pageHelper,
            IReminderRequestManager reminderRequestManager)
        {
            _colorModeHelper = colorModeHelper;
            _reminderRequestManager = reminderRequestManager ?? throw new ArgumentNullException(nameof(reminderRequestManager));
            _pageHelper = pageHelper ?? throw new ArgumentNullException(nameof(pageHelper));
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
#if DEBUG
            BackgroundColor = RGBA.RandomColor().ToColor();
#endif
            Title = "Reminders".Translate();
            if (_updateRequired)
                UpdateSource();
        }

        #endregion

        #region Methods

        public ViewConsolidatedReminderListEvent(DateTime date)
            : this(DependencyContainer.Resolve<IColorModeHelper>(), DependencyContainer.Resolve<IPageHelper>(), DependencyContainer.Resolve<IReminderRequestManager>())
        {
            _date = date;
            UpdateSource();
        }

        public System.Threading.Tasks.Task LoadAsync(DateTime date)
        {
            _date = date;
            UpdateSource();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteEventReminder(ReminderEventModel model)
        {
            Repository.Delete(model.Id);
            UpdateSource();
        }

        /// <summary>
        /// Opens the reminder in the task editor; what it saves shows on the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEditedReminder(ReminderEventModel reminder)
        {
            var page = DependencyContainer.Resolve<Reminders.Standard.XF.Pages.IEditTaskPage>();
            page.Edit(reminder.Id);
            page.Saved = UpdateSource;
            _pageHelper.PushAsync((Page)page);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTask(string calendarId)
        {
            DependencyContainer.Resolve<IReminderEventEditorFactory>().Create().AddEvent(calendarId, _date, UpdateSource);
        }

        /// <summary>
        /// The list's open reminders that match, each changed and saved; the page then shows them.
        /// </summary>
        private void Change(ReminderListEventModel model, Func<ReminderEvent, bool> which, Action<ReminderEvent> change)
        {
            foreach (var reminder in Repository.FetchUncompleted().Where(r => r.CalendarId == model.CalendarId && which(r)))
            {
                change(reminder);
                Repository.Save(reminder);
            }
            UpdateSource();
        }

        /// <summary>
        /// Overdue reminders move a day later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayOverdue(ReminderListEventModel model)
        {
            Change(model, r => r.Overdue, r => r.Due = r.Due.Value.AddDays(1));
        }

        /// <summary>
        /// Overdue reminders become due today, at their own time of day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayOverdueToToday(ReminderListEventModel model)
        {
            Change(model, r => r.Overdue, r => r.Due = DateTime.Today + r.Due.Value.TimeOfDay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayDueToday(ReminderListEventModel model)
        {
            Change(model, r => r.DueToday, r => r.Due = r.Due.Value.AddDays(1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkOverdueComplete(ReminderListEventModel model)
        {
            Change(model, r => r.Overdue, r => r.Completed = true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkDueTodayComplete(ReminderListEventModel model)
        {
            Change(model, r => r.DueToday, r => r.Completed = true);
        }

        /// <summary>
        /// Reminders without a due date are completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkFloatingComplete(ReminderListEventModel model)
        {
            Change(model, r => !r.Scheduled, r => r.Completed = true);
        }

        /// <summary>
        /// One row for each list, with its tallies, followed by the list's open reminders. Every list
        /// with open reminders shows, and the default list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSource()
        {
            var open = Repository.FetchUncompleted();
            var completed = Repository.Fetch(_date).Where(r => r.Completed).ToList();
            var calendarIds = CalendarId != null ? new[] { CalendarId }
                : open.Select(r => r.CalendarId).Append(_reminderRequestManager.DefaultCalendarId).Distinct();
            var rows = new ObservableCollection<object>();
            foreach (var calendarId in calendarIds)
            {
                var reminders = open.Where(r => r.CalendarId == calendarId).ToList();
                var calendar = DependencyContainer.Resolve<Calendar.ICalendarHelper>().GetCalendar(calendarId);
                rows.Add(new ReminderListEventModel
                {
                    CalendarId = calendarId, Id = calendarId, Title = calendar?.Title, BackgroundColor = calendar?.CGColor.ToRGBA(),
                    Overdue = reminders.Count(r => r.Overdue), HasDue = reminders.Count(r => r.DueToday),
                    Completed = completed.Count(r => r.CalendarId == calendarId), Others = reminders.Count(r => !r.Scheduled),
                });
                foreach (var reminder in reminders.OrderBy(r => r.Due ?? DateTime.MaxValue))
                    rows.Add(Mapper.Map<ReminderEventModel>(reminder));
            }
            _listView.ItemsSource = rows;
        }

        /// <summary>
        /// The stored reminder takes the row's completion and keeps its alerts and repeat rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveReminderEvent(ReminderEventModel model)
        {
            var reminder = Repository.Fetch(model.Id);
            reminder.Completed = model.Completed;
            Repository.Save(reminder);
            UpdateSource();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveReminderFromPage(ReminderEventModel model)
        {
            ((ObservableCollection<object>)_listView.ItemsSource).Remove(model);
        }

        #endregion

        #region Init

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            InitializeListView();
            InitializeToolbarItem();
            Content = _listView;
        }

        /// <summary>
        /// A tap on a list opens its tasks, on a reminder its editor. A long tap offers what can be
        /// done to the list's reminders at once, or to the one reminder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeListView()
        {
            _listView = new ListView { HasUnevenRows = true };
            _listView.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new ReminderListEventCell();
                cell.EnhancedTapped = async () =>
                {
                    if (cell.BindingContext is ReminderEventModel reminder)
                    {
                        SaveEditedReminder(reminder);
                        return;
                    }
                    // What the tasks page changes shows once this page appears again.
                    _updateRequired = true;
                    var tasks = DependencyContainer.Resolve<ITasksByListPage>();
                    await _pageHelper.PushAsync((Page)tasks);
                    await tasks.LoadAsync(((ReminderListEventModel)cell.BindingContext).CalendarId, _date);
                };
                cell.FetchLongTapMenu = () =>
                {
                    if (cell.BindingContext is ReminderEventModel reminder)
                        return new Dictionary<FormattedString, Action>
                        {
                            { "Mark_As_Completed".Translate(), () => { reminder.Completed = true; SaveReminderEvent(reminder); } },
                            { "Delete reminder".Translate(), () => DeleteEventReminder(reminder) },
                        };
                    var list = (ReminderListEventModel)cell.BindingContext;
                    return new Dictionary<FormattedString, Action>
                    {
                        { "Add_Task".Translate(), () => AddTask(list.CalendarId) },
                        { "Delay overdue by a day".Translate(), () => DelayOverdue(list) },
                        { "Delay overdue to today".Translate(), () => DelayOverdueToToday(list) },
                        { "Delay due today by a day".Translate(), () => DelayDueToday(list) },
                        { "Complete overdue".Translate(), () => MarkOverdueComplete(list) },
                        { "Complete due today".Translate(), () => MarkDueTodayComplete(list) },
                        { "Complete those without a date".Translate(), () => MarkFloatingComplete(list) },
                    };
                };
                return cell;
            });
        }

        /// <summary>
        /// The add item starts a task in the page's list, or the default list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeToolbarItem()
        {
            ToolbarItems.Add(new ToolbarItem("Add".Translate(), "AddToolbarIcon", () => AddTask(CalendarId ?? _reminderRequestManager.DefaultCalendarId)));
        }

        #endregion
    }
}
