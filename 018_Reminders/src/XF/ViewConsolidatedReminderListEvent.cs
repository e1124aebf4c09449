using LordeZo;
using LordeZo.Helpers;
using LordeZo.XF.Controls;
using LordeZo.XF.Pages;
using Reminders.PCL;
using Reminders.Standard;
using System;
using System.Runtime.CompilerServices;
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
        {
            _date = date;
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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEditedReminder(ReminderEventModel reminder)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTask(string calendarId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayOverdue(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayOverdueToToday(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelayDueToday(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkOverdueComplete(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkDueTodayComplete(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkFloatingComplete(ReminderListEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSource()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveReminderEvent(ReminderEventModel model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveReminderFromPage(ReminderEventModel model)
        {
        }

        #endregion

        #region Init

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeListView()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeToolbarItem()
        {
        }

        #endregion
    }
}
