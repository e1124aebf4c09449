/*
 * Backs the app's main calendar page. It holds the toolbar state, the colour mode and the current
 * calendar view, and it drives a try-before-you-buy flow for in-app purchases that are still
 * locked. Services come in through the constructor, and later calls resolve more from the
 * container. Colour-mode and settings changes both lead to CheckDarkMode, which re-colours the
 * toolbar and the current view. The page body stays empty until CheckInitialView or
 * GotoDefaultView builds the year view and hands it over through SetBody. Tapping the info toolbar
 * item runs InfoPageAsync; if any product is unpurchased, that flags a load and, after a
 * one-second delay, pushes a modal info page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LordeZo;
using LordeZo.Helpers;
using LordeZo.XF.Controls;
using LordeZo.XF.Controls.Helpers;
using Autofac;
using Calendar;
using Calendar.Standard;
using Calendar.Standard.Contracts;
using Calendar.Standard.Controls;
using Calendar.Standard.Views;
using Calendar.Standard.XF.Views;
using Calendar.Standard.XF.Pages;
using allano.Translations;
using Utils;
using Utils.Standard;
using Utils.Standard.Container;
using Utils.Standard.Enums;
using Utils.Standard.Helpers;
using Utils.Standard.ViewModels;
using Utils.XF;
using Utils.XF.Ads;
using Utils.XF.Helpers;
using Utils.XF.Services;
using Utils.XF.Views;
using Xamarin.Forms;

namespace Allano.XF
{
    public partial class PrimaryPageModel : LordeZo.ViewModels.BaseViewModel, IPrimaryPageModel
    {
        /// <summary>
        /// Every dependency is stored as given. colorModeHelper must be non-null because its event
        /// is subscribed unconditionally, while calendarSettings, log and rewardedAd may be null.
        /// </summary>
        public PrimaryPageModel(ICalendarAppHelper calendarAppHelper,
                                IApplicationHelper applicationHelper,
                                ICalendarSettings calendarSettings,
                                IDeviceHelper deviceHelper,
                                IMessagingHelper messagingHelper,
                                IColorModeHelper colorModeHelper,
                                IPageHelper pageHelper,
                                IAnalyticsHelper analyticsHelper,
                                IContainerHelper containerHelper,
                                IInAppReviewService inAppReviewService,
                                IInAppPurchaseService inAppPurchaseService,
                                ILog log,
                                IRewardedAd rewardedAd = null)
        {
            _calendarAppHelper = calendarAppHelper;
            _applicationHelper = applicationHelper;
            _calendarSettings = calendarSettings;
            _deviceHelper = deviceHelper;
            _messagingHelper = messagingHelper;
            _colorModeHelper = colorModeHelper;
            _pageHelper = pageHelper;
            _analyticsHelper = analyticsHelper;
            _containerHelper = containerHelper;
            _inAppReviewService = inAppReviewService;
            _inAppPurchaseService = inAppPurchaseService;
            _log = log;
            _rewardedAd = rewardedAd;
            _log?.D("Primary model constructed");

            // A colour-mode change re-runs CheckDarkMode only for the ColorMode property; other
            // property notifications from the helper are ignored.
            _colorModeHelper.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(IColorModeHelper.ColorMode))
                    CheckDarkMode();
            };

            // Settings changes take the same path, because SettingsChanged just calls
            // CheckDarkMode.
            if (_calendarSettings != null)
                _calendarSettings.Changed += SettingsChanged;

            // Zero insets on every side.
            SafeArea = new Thickness();

            // A tap on the info item opens the info page; its menu points the try-before-you-buy
            // popup at it.
            _infoToolbarItem = new ToolbarItem { TapAction = () => InfoPageAsync(true), MenuAction = ShowInfoButtonPopup };
        }

        /// <summary>
        /// The add-event quick action asks the app's main page model for the editor through the
        /// notification centre.
        /// </summary>
        static PrimaryPageModel()
        {
            Foundation.NSNotificationCenter.DefaultCenter.AddObserver(new Foundation.NSString(allano.iOS.Common.BaseUserInterfaceCreator.AddEventNotification),
                _ => DI.Resolve<IPrimaryPageModel>().AddEventPageAsync());
        }

        public Thickness SafeArea { get; private set; }

        public LightDarkMode ColorMode
        {
            // The page follows the helper's mode; Auto reads as light.
            get => _colorModeHelper.ColorMode == LordeZo.Helpers.ColorMode.DarkMode ? LightDarkMode.DarkMode : LightDarkMode.LightMode;
            set
            {
                // don't need any action
            }
        }

        /// <summary>
        /// Get-only and not set in the constructor, so it reads false.
        /// </summary>
        public bool LargeToolbar { get; }

        /// <summary>
        /// The toolbar's colour: the dark colour in dark mode, the table background otherwise.
        /// </summary>
        public RGBA BackgroundColor => ColorMode == LightDarkMode.DarkMode ? Configuration.Shared.UserDarkColour : Configuration.Shared.TableBackgroundColour;

        /// <summary>
        /// Exposes the live list, so callers that add items change the toolbar model directly.
        /// ShowInfoButtonPopup compares its first entry with the info item.
        /// </summary>
        public List<ToolbarItem> ToolbarItems => _toolbarItems;

        public Action<Calendar.Standard.XF.Views.ICalendarView> SetBody { get { return _setBody; } set { _setBody = value; } }

        public INavigation Navigation { get { return _navigation; } set { _navigation = value; } }

        public ILog Log { set { _assignedLog = value; } }

        public IContainerHelper ContainerHelper { set { _assignedContainerHelper = value; } }

        public string TryBeforeYouBuyTitle => t.GetString("Try before you buy title");

        public string TryBeforeYouBuySubtitle => t.GetString("Try before you buy message");

        /// <summary>
        /// Completes at once. The page itself appears later, by way of ShowInfoPage,
        /// CheckTryBeforeYouBuy and the delayed ShowTryBeforeYouBuyInfo.
        /// </summary>
        public Task InfoPageAsync(bool inAppPurchases = false)
        {
            ShowInfoPage(null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Raises the flag before starting the delayed display, because ShowTryBeforeYouBuyInfo
        /// checks it after its one-second wait and returns if it is clear. The call is not awaited,
        /// so this task completes before the page shows.
        /// </summary>
        public Task TryBeforeYouBuy()
        {
            _loadingTryBeforeYouBuyAd = true;
            ShowTryBeforeYouBuyInfo();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the current time rather than midnight, unlike AddTaskPageAsync, which uses
        /// DateTime.Today.
        /// </summary>
        public Task AddEventPageAsync()
        {
            OpenDay(DateTime.Now);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the task editor for a new task in the default reminder list, due today.
        /// </summary>
        public Task AddTaskPageAsync()
        {
            _containerHelper.Resolve<Reminder.Standard.IReminderEventEditorFactory>().Create()
                .AddEvent(_containerHelper.Resolve<Reminders.PCL.IReminderRepository>().DefaultCalendarId, DateTime.Today);
            return Task.CompletedTask;
        }

        public Task CheckAppUpdateAvailableAsync()
        {
            return Task.CompletedTask;
        }

        void StartTimeChangedThread()
        {
        }

        /// <summary>
        /// Runs on every colour mode or settings change: re-colours the toolbar and the view and
        /// tells the page its ColorMode may differ. Each call also increments _watchedAds and
        /// recalculates size, so the counter tracks how often this path runs.
        /// </summary>
        public void CheckDarkMode()
        {
            // Order: the toolbar first, then the current view if one exists, then the
            // notification, so bindings reread ColorMode after the colours are set.
            SetToolbarColors();
            _currentView?.UpdateColors();
            DoPropertyChanged(nameof(ColorMode));

            _watchedAds++;
            UpdateSize();
        }

        /// <summary>
        /// The tree has no day view: the default view is the year view, moved to today.
        /// </summary>
        public void GotoDefaultView()
        {
            // YearView must run first so that GotoToday finds an IYearView in _currentView.
            YearView();
            GotoToday();
        }

        void GotoToday()
        {
            // Any other view type is left where it is.
            if (_currentView is IYearView yearView)
                yearView.Date = DateTime.Today;
        }

        void DayView(DateTime date)
        {
        }

        void YearView()
        {
            // The old view is unsubscribed before it is replaced, so the replaced view is detached
            // from what it subscribed to. If SetBody is null, the new view is created but not
            // placed in the page.
            _currentView?.Unsubscribe();
            _currentView = _containerHelper.Resolve<IYearView>();
            SetBody?.Invoke(_currentView);
        }

        void SelectMonthView()
        {
        }

        void MonthView()
        {
        }

        void VerticalMonthView()
        {
        }

        void ListView()
        {
        }

        void SettingsChanged()
        {
            CheckDarkMode();
        }

        void FilterUpdated()
        {
        }

        public void UpdateSize()
        {
        }

        void OpenDay(DateTime date)
        {
            // ICalendarHelper is resolved from the container on each call rather than held in a
            // field.
            _containerHelper.Resolve<ICalendarHelper>().AddEvent(date);
        }

        async void LoadCalendars()
        {
        }

        /// <summary>
        /// Builds the default view only on first use; once _currentView is set, later calls keep
        /// the view the user is on.
        /// </summary>
        public async void CheckInitialView()
        {
            if (_currentView == null)
                GotoDefaultView();
        }

        async void ShowHighlightPage(View view)
        {
            // After half a second, the popup is skipped while a try-before-you-buy load is
            // flagged. Otherwise the highlight popup is drawn over the view's bounds at that
            // moment.
            await Task.Delay(500);

            if (_loadingTryBeforeYouBuyAd)
                return;

            _loadingTryBeforeYouBuyAd = false;

            var popupHighlightPage = new PopupHighlightPage(view.Bounds);

            popupHighlightPage.ShowPopupPage(true);
        }

        /// <summary>
        /// Set by TryBeforeYouBuy. While it is set, ShowHighlightPage returns early and
        /// ShowTryBeforeYouBuyInfo goes on past its delay.
        /// </summary>
        private bool _loadingTryBeforeYouBuyAd;

        /// <summary>
        /// While a purchase is still locked, the info page offers to try before buying.
        /// </summary>
        void CheckTryBeforeYouBuy()
        {
            // Any on an empty product list is false, so with no products nothing is shown.
            if (_inAppPurchaseService.Products.Any(p => !p.Purchased))
                TryBeforeYouBuy();
        }

        /// <summary>
        /// Waits one second, then continues only while a try-before-you-buy load is flagged.
        /// Setting BusyText happens whenever the flag is set; the info page is filled and shown only
        /// if at least one purchase is still locked.
        /// </summary>
        async void ShowTryBeforeYouBuyInfo()
        {
            await Task.Delay(1000);

            if (!_loadingTryBeforeYouBuyAd)
                return;

            BusyText = t.GetString("Allano; watched all ads message");
            // The lock check uses the container's IInAppPurchaseService, while the buttons below
            // come from the injected one. If every item in the list is purchased, the page is
            // skipped entirely.
            var inAppPurchases = _containerHelper.Resolve<IInAppPurchaseService>().Products;
            // Purchases count as unlocked once purchased. A null
            // list makes the comparison null, which is not true, so the page is still built.
            if (inAppPurchases?.All(i => i.Purchased) != true)
            {
                var infoPage = _containerHelper.Resolve<IInfoPage>();
                infoPage.Title = t.GetString("Try before you buy title");
                infoPage.Message = t.GetString("Try before you buy message");

                var purchaseText = t.GetString("Purchase");

                _log?.D("Info Button Loaded");

                // Attribution is added on Android only.
                if (Device.RuntimePlatform == Device.Android)
                    infoPage.AddAttribution(t);

                // Button size scales with the raw page width: a width of 400 gives 400 × 0.0015 =
                // 0.6.
                if (_inAppPurchaseService.Products != null)
                {
                    // Only purchases not yet purchased get a button.
                    // Each lambda captures its own loop variable, so every button buys its own
                    // item.
                    foreach (var inAppPurchase in _inAppPurchaseService.Products)
                        if (!inAppPurchase.Purchased)
                            infoPage.AddButton(purchaseText + " " + inAppPurchase.Description,
                                               BoundsRaw.Width * 0.0015,
                                               () => Purchase(inAppPurchase));
                }

                // The OK button has an empty action. Its size follows the font scale; for example,
                // a scale of 1.2 gives 1.5 × 1.2 = 1.8.
                infoPage.AddButton(t.GetString("OK"), 1.5 * _deviceHelper.FontScale, () => { });

                // After a further half-second wait, the page is pushed modally on the
                // application's main page navigation, not on this model's Navigation property.
                await Task.Delay(500);
                await Application.Current.MainPage.Navigation.PushModalAsync((Page)infoPage);
            }
        }

        async void ShowInfoButtonPopup(View view)
        {
            // The one-second wait is skipped only on Android, for a new version, when the info
            // item is not first in ToolbarItems. That last test indexes the list, so reaching it
            // needs at least one toolbar item.
            if (!(Device.RuntimePlatform == Device.Android && _applicationHelper.IsNewVersion && _infoToolbarItem != ToolbarItems[0]))
                await Task.Delay(1000);

            // The popup points from the top right of the tapped view.
            var popupButtonPage = new PopupButtonPage(view) { PointerPosition = PointerPosition.TopRight };

            popupButtonPage.Title = t.GetString("Try before you buy title");
            popupButtonPage.Message = t.GetString("Try before you buy message");

            var purchaseText = t.GetString("Purchase");

            _log?.D("Info Button Loaded");

            if (Device.RuntimePlatform == Device.Android)
                popupButtonPage.AddAttribution(t);

            // Same button rules as the info page: one button per unpurchased product, sized by the
            // page width, then an OK button sized by the font scale.
            if (_inAppPurchaseService.Products != null)
            {
                foreach (var inAppPurchase in _inAppPurchaseService.Products)
                    if (!inAppPurchase.Purchased)
                        popupButtonPage.AddButton(purchaseText + " " + inAppPurchase.Description,
                                                  BoundsRaw.Width * 0.0015,
                                                  () => Purchase(inAppPurchase));
            }

            popupButtonPage.AddButton(t.GetString("OK"), 1.5 * _deviceHelper.FontScale, () => { });

            await Task.Delay(500);

            popupButtonPage.ShowPopupPage(true);
        }

        async void CheckAdsAsync()
        {
            // Waits two seconds and returns early when offline; nothing further runs when online.
            await Task.Delay(2000);

            if (_applicationHelper.Offline)
                return;
        }

        async void ShowInfoPage(View view)
        {
            // CheckTryBeforeYouBuy decides whether anything appears.
            CheckTryBeforeYouBuy();
        }

        internal static void AddEvent(string calendarId,
                                      string title,
                                      string location,
                                      bool allDay,
                                      DateTime start,
                                      DateTime end,
                                      Frequency frequency)
        {
            // The event takes its colour from its calendar's CGColor converted to RGBA, so
            // GetCalendar must find calendarId. The repeat rule list holds one rule, with only the
            // frequency set.
            var helper = DI.Resolve<ICalendarHelper>();
            helper.AddEvent(calendarId, helper.GetCalendar(calendarId).CGColor.ToRGBA(), null, title, location, allDay, null, null, start, end, null, null,
                repeatRules: new List<RepeatRuleModel> { new RepeatRuleModel { Frequency = frequency } });
        }

        internal static void AddSingleEvent(string calendarId, string title, string location, bool allDay, DateTime start, DateTime end)
        {
            // Same call as AddEvent but without repeat rules, giving a one-off event.
            var helper = DI.Resolve<ICalendarHelper>();
            helper.AddEvent(calendarId, helper.GetCalendar(calendarId).CGColor.ToRGBA(), null, title, location, allDay, null, null, start, end, null, null);
        }

        void ShowHomeNotifications()
        {
        }

        async void OnRewardedAdFinished(bool watched)
        {
        }

        private readonly List<ToolbarItem> _toolbarItems = new List<ToolbarItem>();

        private Action<Calendar.Standard.XF.Views.ICalendarView> _setBody;

        private INavigation _navigation;

        private ILog _assignedLog;

        private IContainerHelper _assignedContainerHelper;

        ToolbarItem _filterItem;

        /// <summary>
        /// The view shown in the page body. It is null until YearView first runs, and
        /// CheckInitialView uses that to decide whether to build it.
        /// </summary>
        Calendar.Standard.XF.Views.ICalendarView _currentView;

        ICalendarAppHelper _calendarAppHelper;

        IApplicationHelper _applicationHelper;

        ICalendarSettings _calendarSettings;

        IDeviceHelper _deviceHelper;

        IMessagingHelper _messagingHelper;

        IColorModeHelper _colorModeHelper;

        IPageHelper _pageHelper;

        IAnalyticsHelper _analyticsHelper;

        IContainerHelper _containerHelper;

        IInAppReviewService _inAppReviewService;

        IInAppPurchaseService _inAppPurchaseService;

        IRewardedAd _rewardedAd;

        ILog _log;

        /// <summary>
        /// Kept so that ShowInfoButtonPopup can tell whether the info item leads the toolbar.
        /// </summary>
        ToolbarItem _infoToolbarItem;

        int _watchedAds;
    }
}
