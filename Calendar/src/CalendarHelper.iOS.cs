#define BUILTINREMINDERS
using System;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using LordeZo;
using LordeZo.XF;

using EventKit;
using EventKitUI;
using Foundation;

using UIKit;
using Xamarin.Forms;

using Calendar.Standard;
using Calendar.Standard.Models;
using Calendar.Standard.ViewModels;
using LordeZo.Models;
using Event = Calendar.Standard.Domain.CalendarEvent;
using Contacts;
using Reminder;
using LordeZo.XF.Controls;
using System.Collections.Concurrent;

using System.Linq;
using System.Threading.Tasks;
#if BUILTINREMINDERS
using Utils;
using Utils.XF;
#else
using LordeZo.XF.Repositories;
#endif
using Calendar.Interfaces;
using Calendar.Pages;

using Autofac;

namespace Calendar
    {
    public partial class CalendarHelper : BaseCalendarHelper, ICalendarHelper
        {
        static CalendarHelper _instance;

        static Utils.IApplicationHelper _appHelper;
        static Contacts.IContactsHelper _contactsHelper;
        static ICalendarAppHelper _calendarAppHelper;

        Calendar.Repositories.INativeCalendarRepository _calendarRepository;
        Repositories.INativeCalendarEventRepository _calendarEventRepository;
        IiOSEventHelper _eventHelper;

        static List<Action> _eventChangeNotifications;
        static NSObject notificationObject;
        static Utils.ConflationService<NSNotification> _conflatedNotifications;

        static EventFetchers _fetchers;

        Action _completed;

        public LordeZo.RGBA BackgroundColor { get; }

        static object _lock = new object();
        List<BaseCalendarModel> _calendarCache;
        EKEventStore _getCalendarsStore;
        System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> _timeZones;
        List<TimeZoneModel> _fullList;
        bool _fullListPopulating;

        [DllImport("/usr/lib/libobjc.dylib")]
        static extern nint objc_msgSend(nint ptr, nint sel);

        [DllImport("/usr/lib/libobjc.dylib")]
        static extern nint objc_msgSend(nint ptr, nint sel, nint symbol);

        public CalendarHelper(Calendar.Repositories.INativeCalendarRepository calendarRepository)
            {
            _instance = this;

            _appHelper = LordeZo.LordeZoDependencyService.Instance.Application;
            _contactsHelper = LordeZo.LordeZoDependencyService.Instance.Contacts;
            _contactsHelper.ContactsChanged = ContactsChangedNotification;
            _calendarAppHelper = LordeZo.LordeZoDependencyService.Instance.CalendarApps;

            _calendarRepository = calendarRepository;
            _calendarEventRepository = ContainerResolver.Resolve<Repositories.INativeCalendarEventRepository>();

            _eventHelper = ContainerResolver.Resolve<IiOSEventHelper>();

            _eventChangeNotifications ??= new List<Action>();
            notificationObject ??= NSNotificationCenter.DefaultCenter.AddObserver(EKEventStore.ChangedNotification, EventsChangedNotification);
            _conflatedNotifications ??= new Utils.ConflationService<NSNotification>(ConflatedEventsChanged);

            _fetchers ??= new EventFetchers();

            var nativeEvents = Standard.CalendarApp.NativeAppManager();
            var hasTrelloChild = ContainerResolver.HasChild<INativeAppTrelloEvents>();
            var hasReminderChild = ContainerResolver.HasChild<IReminderAppEventFetcher>();
            if (hasTrelloChild || hasReminderChild)
                {
                foreach (var app in nativeEvents.GetInstalledApps())
                    {
                    //  This bit loads the Trello Events if trello is installed, and also the Reminders Event Fetcher
                    //  doing it this way to avoid the dependencies being too tightly coupled.
                    if (app.Name.Contains("Trello") && hasTrelloChild)
                        _fetchers.Add(ContainerResolver.ResolveChild<INativeAppTrelloEvents>());

                #if GENERICREMINDERS
                    if (app.Name.Contains("Reminders") && hasReminderChild)
                        _fetchers.Add(ContainerResolver.ResolveChild<IReminderAppEventFetcher>());
                #endif
                    }
                }
            }

        public void EditNativeEvent(string id, DateTime start)
            {
            var ev = EventStore.EventFromIdentifier(id);

            var ctrl = new EKEventEditViewController();
            ctrl.EventStore = EventStore;
            ctrl.Event = ev;
            var del = new MyEventEditViewDelegate(ctrl);
            ctrl.EditViewDelegate = del;

            var table = new UITableView(new CoreGraphics.CGRect(0, 0, 797, 685));
            table.BackgroundColor = UIColor.FromWhiteAlpha(0.96f, 1);
            table.ContentOffset = new CoreGraphics.CGPoint(1, -50);
            var parentView = new UIView();
            parentView.Frame = new CoreGraphics.CGRect(0, 0, 797, 685);
            parentView.AddSubview(table);

            async void HideRepeatRows()
                {
                table.Hidden = true;
                await System.Threading.Tasks.Task.Delay(250).ConfigureAwait(true);

                table.Hidden = false;
                table.ReloadData();
                var sectionCount = table.NumberOfSections();
                for (int j = 0; j < sectionCount - 1; j++)
                    {
                    var rowCount = table.NumberOfRowsInSection(j);
                    for (int i = 0; i < rowCount; i++)
                        {
                        // this has been done ugly cos trying to find a quick way to find the row because the different semantic things around events i don't know what builts it
                        var cell = table.CellAt(NSIndexPath.FromRowSection(i, j));
                        if (cell?.TextLabel?.Text == null)
                            continue;
                        var text = cell.TextLabel.Text.ToLower();
                        if ((text.Contains("repeat") || text.Contains("duration")) && cell.BackgroundColor != UIColor.White)
                            {
                            cell.Hidden = true;
                            }
                        }
                    table.SizeToFit();
                    }

                table.ReloadData();
                }

            HideRepeatRows();

            var app = UIApplication.SharedApplication;
            var window = app.KeyWindow;
            if (window == null)
                {
                window = app.Windows[0];
                }

            // Get the Root View Controller
            var currentController = window.RootViewController;

            // Go down and find the current active page
            while (currentController.PresentedViewController != null)
                currentController = currentController.PresentedViewController;

            currentController.PresentViewController(ctrl, true, null);
            }

        /// <summary>
        /// One fetcher a source: a later one (of a new launch) takes the place of the last, which
        /// the views already fetch from, so only a new source tells them of the change.
        /// </summary>
        public void AddFetcher(IEventFetcher fetcher)
            {
            var replaced = _fetchers.RemoveAll(f => f.GetType() == fetcher.GetType()) > 0;
            _fetchers.Add(fetcher);
            if (!replaced)
                ConflatedEventsChanged();
            }

        /// <summary>
        /// Fetches the entries of every added fetcher for the days of [from, to).
        /// </summary>
        public void FetchEvents(DateTime from, DateTime to, Action<List<IEvent>> fetched)
            {
            _fetchers.All(from, to, fetched);
            }

        public void Reload()
            {
            var date = ContainerResolver.Resolve<ICalendarModelHelper>().LastBeenHereDate;
            PopulateFullList(date);
            ConflatedEventsChanged();
            }

        void ConflatedEventsChanged()
            {
            _appHelper.OnUIThread(() =>
              {
                 if (_eventChangeNotifications.Count == 0)
                     return;

                 var result = new EventSubscriberDeltas();
                 result.Added = new List<IEvent>();
                 result.Removed = new List<IEvent>();

                 var from = _fetchers.From;
                 var to = _fetchers.DateTo;

                 _fetchers.All(from, to, x =>
                 {
                     _fetchers.ProcessFetchers(from, to, x, result, (_from, _to, currentEvents, currentIds, _result) =>
                     {
                         ProcessFetchedEvents(from, to, currentEvents, currentIds, result);
                         _eventChangeNotifications.ForEach(action => action());
                     });
                 });
             });
            }

        public void FullReload()
            {
            ConflatedEventsChanged();
            }

        void EventsChangedNotification(NSNotification notification)
            {
            _conflatedNotifications.Invoked(notification);
            }

        void ContactsChangedNotification()
            {
            ContainerResolver.Resolve<Standard.Repositories.IContactEventRepository>().Reload();
            _conflatedNotifications.Invoked(null);
            }

        public bool Authorized => EKEventStore.GetAuthorizationStatus(EKEntityType.Event) == EKAuthorizationStatus.Authorized;

        public bool DeniedAuthorization => EKEventStore.GetAuthorizationStatus(EKEntityType.Event) == EKAuthorizationStatus.Denied;

        public void RequestAuthorization(Action completed)
            {
            _completed = completed;

            _store.RequestAccess(EKEntityType.Event, AuthorizationResponse);
            }


        void AuthorizationResponse(bool granted, NSError e)
            {
            if (_completed != null)
                _completed();
            }

        EKEventStore _store
            {
            get
                {
                if (_getCalendarsStore == null)
                    _getCalendarsStore = new EKEventStore();
                return _getCalendarsStore;
                }
            }

        static void ProcessFetchedEvents(DateTime from, DateTime to, List<IEvent> currentEvents, List<string> currentIds, EventSubscriberDeltas result)
            {
            var processedUpdate = new List<string>();
            var added = new List<string>();

            _instance.EventStore.EnumerateEvents(_instance.EventStore.PredicateForEvents((NSDate) from, (NSDate) to, null), (EKEvent native, ref bool stop) =>
            {
                if (native.Status == EKEventStatus.Canceled ||
                    native.Availability == EKEventAvailability.Free)
                    return;

                var model = native.ToModel(false);
                if (model.TimeZone == null)
                    return;

                var uniqueId = model.LastModifiedDate?.ToString("yyyy-MM-dd-hh-mm-ss-") + native.Title + ((DateTime) native.StartDate).ToString("yyyy-MM-dd-hh-mm");
                if (currentIds.Contains(uniqueId))
                    {
                    processedUpdate.Add(uniqueId);
                    result.Changed.Add(model);
                    }
                else
                    {
                    added.Add(uniqueId);
                    result.Added.Add(model);
                    }
            });

            // lets work out the old events
            currentIds.ForEach(x =>
            {
                if (!processedUpdate.Contains(x))
                    {
                    result.Removed.Add(currentEvents.First(cevent => cevent.UniqueId() == x));
                    }
            });
            }

        public void AddChangeNotification(Action action)
            {
            _eventChangeNotifications.Add(action);
            }

        public void RemoveChangeNotification(Action action)
            {
            if (_eventChangeNotifications.Contains(action))
                _eventChangeNotifications.Remove(action);
            }

        void CheckEventForTV(EKEvent native, Event ev)
            {
            if (native.Alarms != null)
                {
                var hasAlarm = ev.Reminders;
                if (hasAlarm != null)
                    ev.HasReminder = true;
                }
            }

        void LoadContactEvents(List<IEvent> events, DateTime fromDate, DateTime toDate)
            {
            // NOT Used at the moment, but may be shortly
            _contactsHelper.GetBirthdays(fromDate, toDate).ForEach(contact =>
            {
                var dobDate = new DateTime(fromDate.Year, contact.DateOfBirth.Value.Month, contact.DateOfBirth.Value.Day);

                var age = fromDate.Year - contact.DateOfBirth.Value.Year;

                _eventHelper.AddEvent(events, contact, contact.DateOfBirth.Value, $"{contact.DisplayName} is {age}", Standard.Domain.CalendarEventType.Contact);
            });
            }

        public void DeleteEvent(string id, DateTime start, Action afterDelete = null)
            {
            var native = EventExtensions.Occurrence(id, start);
            DeleteNativeEvent(native, afterDelete);
            }

        public void DeleteEvent(IEvent ev, Action afterDelete = null)
            {
            var native = _calendarEventRepository.GetById(ev.UniqueId());
            DeleteNativeEvent(native, afterDelete);
            }

        void DeleteNativeEvent(EKEvent native, Action afterDelete = null)
            {
            if (native != null)
            _appHelper.OnUIThread(() =>
            {
                _calendarEventRepository.Remove(native);
                _fetchers.Delete(native);

                ConflatedEventsChanged();
                if (afterDelete != null)
                    _appHelper.OnUIThread(afterDelete);
            });
            }

        public async void AddEvent(DateTime date)
            {
            LordeZoDependencyService.Instance.PageHelper.PushModal(new AddEvent(date), false);
            }

        public void SaveNewEvent(string calendarId, string title, bool allDay, DateTime start, DateTime end, TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone, LordeZo.RGBA eventColor, List<ContactModel> invitees, List<AlertModel> alerts, List<RepeatRuleModel> repeatRules, string url, EventModel model)
            {
            var vals = new AddEvent.ViewModel();
            vals.Location = model.Location;
            vals.Title = title;
            vals.Start = start;
            vals.End = end;
            vals.IsAllDay = allDay;
            vals.StartTimeZone = startTimeZone;
            vals.EndTimeZone = endTimeZone;
            vals.Color = eventColor;
            vals.Invitees = invitees;
            vals.Alerts = alerts;
            vals.RepeatRules = repeatRules;
            vals.Url = url;
            vals.Notes = model.Notes;

            var nc = new UINavigationController();
            var calendar = (CalendarModel)Standard.CalendarModelHelper.Instance.BaseCalendarModels().Find(x => x.UniqueId == calendarId);

            Device.InvokeOnMainThreadAsync(() =>
            {
                IEditEventPage innerPage = new BeginAddEvent(calendar, vals, true);

                nc.PushViewController(innerPage as UIKit.UIViewController, false);

                var app = UIApplication.SharedApplication;
                var window = app.KeyWindow;
                if (window == null)
                    {
                    window = app.Windows[0];
                    }

                var editPage = (NativeEditEventPage)ContainerResolver.Resolve<IEditEventPage>();
                editPage.SetCalendar(calendar);
                editPage.View.ParentView = nc.View;
                innerPage.SettingsComplete += editPage.SettingsComplete;
                editPage.PopulateFromViewModel(vals);

                editPage.BooleanChanged += (_sender, property) =>
                {
                    if (property == EditEventPage.BooleanProperty.IsAllDay)
                        {
                        editPage.View.IsAllDay = vals.IsAllDay;
                        }
                };

                editPage.View.BackgroundColor = UIColor.White;
                nc.PushViewController(editPage, false);
                var currentController = window.RootViewController;

                // Go down and find the current active page
                while (currentController.PresentedViewController != null)
                    currentController = currentController.PresentedViewController;


                currentController.PresentViewController(nc, true, null);
                });
            }

        public async void AddEvent(IEvent ev, DateTime start, DateTime end)
            {
            var page = ContainerResolver.Resolve<IEditEventPage>();
            await page.Init(ContainerResolver.Resolve<IPageHelper>(), "add-event-title", true);
            page.PopulateFromEvent(ev, start, end);

            LordeZoDependencyService.Instance.PageHelper.PushModal(page, false);
            }

        public async void AddEvent(string calendarId, RGBA backgroundColor, RGBA categoryColor, string title, string location, bool allDay, TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone, DateTime start, DateTime end, string url, string notes, List<ContactModel> invitees = null, List<AlertModel> alerts = null, List<RepeatRuleModel> repeatRules = null)
            {
            var page = ContainerResolver.Resolve<IEditEventPage>();
            var pageHelper = ContainerResolver.Resolve<IPageHelper>();

            await pageHelper.PushModalAndWaitAsync(page);

            page.Title = location;
            page.View.ParentView = UIApplication.SharedApplication.KeyWindow.RootViewController.View;
            page.View.BackgroundColor = backgroundColor.ToUIColor();
            page.SetupXF(title, start, end, 10000, allDay, url ?? "", notes);
            page.SetTimeZone(startTimeZone, endTimeZone);
            page.Initialise();

            DateTime updatedStart = page.UpdateStartDate ? page.CalendarStartDate : start;
            DateTime updatedEnd = page.UpdateEndDate ? page.CalendarEndDate : end;

            var native = (page as EKEventEditViewController).Event;

            BaseCalendarModel calendar;
            var cal = _calendarRepository.GetNativeCalendar(calendarId);
            var models = Standard.CalendarModelHelper.Instance.BaseCalendarModels();
            calendar = models.Find(x => x.UniqueId == cal.CalendarIdentifier);

            int index = 0;
            if (cal.Source.Title == "iCloud")
                {
                index = 1;
                }

            if (native == null)
                {
                native = (EKEvent)NativeCalendar.Instance.CreateEventAsset(calendar, index, updatedStart, updatedEnd);
                }

            SetEventValues(EventStore, native, calendarId, title, allDay, updatedStart, updatedEnd, startTimeZone, endTimeZone, invitees, alerts, repeatRules, url, new EventModel { Location = location, Notes = notes });
            SaveEvent(EventStore, native);

            await pageHelper.PopAsync();
            }

        public async void AddTask(string calendarId, string title, DateTime? dueDate)
            {
            if (title == null)
                {
                title = "";
                }
            var result = await ContainerResolver.Resolve<ITaskHelper>().CreateTaskAsync(calendarId, title, false, dueDate);
            if (result != null)
                {
                ContainerResolver.Resolve<ITaskHelper>().OpenTask(result);
                }
            }

        public async void AddTask(string calendarId, string title, bool completed, DateTime completedDate)
            {
            if (title == null)
                {
                title = "";
                }
            var result = await ContainerResolver.Resolve<ITaskHelper>().CreateTaskAsync(calendarId, title, completed, completedDate);
            if (result != null)
                {
                result.IsCompleted = completed;
                result.CompletionDate = completedDate;
                ContainerResolver.Resolve<Calendar.Standard.Repositories.ITaskEventRepository>().Save(result);
                }
            }

        public void ViewEvent(string id, DateTime start)
            {
            var ev = _eventHelper.GetEvent(id, start);
            if (ev == null)
                return;

            LordeZoDependencyService.Instance.PageHelper.PushModal(
                new NativeAppCodePages.EventView(ev),
                false);
            }

        public async void EditEvent(string id, DateTime start)
            {
            var ev = _eventHelper.GetEvent(id, start);
            if (ev == null)
                return;

            var page = LordeZoDependencyService.Instance.PageHelper.ResolvePageInstance<IEditEventPage>();
            await page.Init(LordeZoDependencyService.Instance.PageHelper, "edit-event-title", true);

            page.PopulateFromEvent(ev);

            LordeZoDependencyService.Instance.PageHelper.PushModal(page, false);
            }

        public void EditEvent(string id, DateTime start, DateTime newStart, DateTime newEnd)
            {
            var native = EventExtensions.Occurrence(id, start);
            native.StartDate = (NSDate) newStart;
            native.EndDate = (NSDate) newEnd;
            InternalSaveEvent(null, native, EKSpan.ThisEvent, native);
            }

        public static async void EditEvent(IEvent ev)
            {
            var page = ContainerResolver.Resolve<IEditEventPage>();
            var pageHelper = ContainerResolver.Resolve<IPageHelper>();
            await pageHelper.PushModalAndWaitAsync(page, false);

            page.Title = "edit-event-title".Translate();
            page.View.BackgroundColor = ev.Color();
            page.PopulateFromEvent(ev);

            var app = UIApplication.SharedApplication;
            var window = app.KeyWindow ?? app.Windows[0];
            window.RootViewController.PresentViewController(page as UIKit.UIViewController, true, null);
            }

        public async void EditEvent(IEvent ev, DateTime start, DateTime end)
            {
            var page = ContainerResolver.Resolve<IEditEventPage>();
            var pageHelper = ContainerResolver.Resolve<IPageHelper>();

            await pageHelper.PushModalAndWaitAsync(page, false);

            page.View.BackgroundColor = ev.Color();
            page.PopulateFromEvent(ev);
            }

        public async void EditEventNotes(IEvent ev)
            {
            var page = ContainerResolver.Resolve<IEditEventPage>();
            var pageHelper = ContainerResolver.Resolve<IPageHelper>();

            await pageHelper.PushModalAndWaitAsync(page, false);
            page.View.BackgroundColor = ev.Color();
            page.PopulateFromEvent(ev);
            page.IsMemoTable(ev);

            }

        public void EditEvent(IEvent ev, string calendarId, string title, bool allDay, DateTime start, DateTime end, TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone, List<ContactModel> invitees, List<AlertModel> alerts, List<RepeatRuleModel> repeatRules, string url, EventModel model, Action onComplete = null)
            {
            if (ev.native() != null)
                SaveEvent(calendarId, ev as Event, ev.native() as EKEvent, EKSpan.ThisEvent);

            EKEvent native = ev.native() as EKEvent;
            if (native != null)
                {
                SetEventValues(EventStore, native, calendarId, title, allDay, start, end, startTimeZone, endTimeZone, invitees, alerts, repeatRules, url, model);
                }

            BaseCalendarModel calendar;
            var cal = _calendarRepository.GetNativeCalendar(native?.Calendar.CalendarIdentifier ?? calendarId ?? _calendarRepository.DefaultNativeCalendar.CalendarIdentifier);
            var models = CalendarModelHelper.Instance.BaseCalendarModels();
            calendar = models.Find(x => x.UniqueId == cal.CalendarIdentifier);

            int index = 0;
            if (cal.Source.Title == "iCloud")
                {
                index = 1;
                }

            if (native == null)
                {
                native = (EKEvent)NativeCalendar.Instance.CreateEventAsset(calendar, index, start, end);
                SetEventValues(EventStore, native, calendarId, title, allDay, start, end, startTimeZone, endTimeZone, invitees, alerts, repeatRules, url, model);
                }
            SaveEvent(calendarId, ev as Event, native, EKSpan.ThisEvent);

            if (onComplete != null)
                _appHelper.OnUIThread(onComplete);
            }

        void SaveEvent(string calendarId, Event ev, EKEvent updatedEvent, EKSpan span)
            {
            InternalSaveEvent(calendarId, updatedEvent, span, ev.native() as EKEvent);
            }

        void InternalSaveEvent(string calendarId, EKEvent updatedEvent, EKSpan span, EKEvent native)
            {
            if (calendarId != null)
                updatedEvent.Calendar = _calendarRepository.GetNativeCalendar(calendarId);
            else if (String.IsNullOrWhiteSpace(native?.Calendar?.CalendarIdentifier))
                {
                updatedEvent.Calendar = _calendarRepository.DefaultNativeCalendar;
                updatedEvent.Calendar.Source = _calendarRepository.DefaultNativeCalendar.Source;
                updatedEvent.Calendar.Title = _calendarRepository.DefaultNativeCalendar.Title;
                }

            SaveEvent(EventStore, updatedEvent, span);

            _appHelper.OnUIThread(() =>
            {
                var model = updatedEvent.ToModel(false);

                var result = new EventSubscriberDeltas();
                result.Changed = new List<IEvent>();
                result.Changed.Add(model);

                _fetchers.EventsUpdated(result);
            });
            }

        public void SetEventValues(EKEventStore store, EKEvent ev, string calendarId, string title, bool allDay, DateTime start, DateTime end, TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone, List<ContactModel> invitees, List<AlertModel> alerts, List<RepeatRuleModel> repeatRules, string url, EventModel model)
            {

            if (calendarId != null)
                ev.Calendar = _calendarRepository.GetNativeCalendar(calendarId);
            else if (String.IsNullOrWhiteSpace(ev?.Calendar?.CalendarIdentifier))
                {
                ev.Calendar = _calendarRepository.DefaultNativeCalendar;
                ev.Calendar.Source = _calendarRepository.DefaultNativeCalendar.Source;
                ev.Calendar.Title = _calendarRepository.DefaultNativeCalendar.Title;
                }

            ev.Title = title;
            ev.AllDay = allDay;
            ev.StartDate = (NSDate) start;
            ev.EndDate = (NSDate) end;
            if (startTimeZone == null)
                ev.TimeZone = NSTimeZone.FromName(TimeZoneInfo.Local.Id);
            else
                ev.TimeZone = NSTimeZone.FromName(startTimeZone.Id);
            if (model.Location != null)
                ev.Location = model.Location;
            if (url != null)
                ev.Url = new NSUrl(url);
            else
                ev.Url = null;

            if (repeatRules != null)
                ProcessRepeatRules(ev, repeatRules);

            if (alerts != null)
                ProcessAlerts(ev, alerts);

            if (invitees != null)
                ProcessInvitees(ev, invitees);

            if (model.Notes != null)
                ev.Notes = model.Notes;
            }

        static void ProcessRepeatRules(EKEvent ev, List<RepeatRuleModel> repeatRules)
            {
            repeatRules.ForEach(rr =>
            {
                if (rr is null) return;
                EKRecurrenceFrequency frequency;
                switch (rr.Frequency)
                    {
                    case Frequency.Daily:
                        frequency = EKRecurrenceFrequency.Daily;
                        break;
                    case Frequency.Weekly:
                        frequency = EKRecurrenceFrequency.Weekly;
                        break;
                    case Frequency.Monthly:
                        frequency = EKRecurrenceFrequency.Monthly;
                        break;
                    case Frequency.Yearly:
                        frequency = EKRecurrenceFrequency.Yearly;
                        break;
                    default:
                        frequency = EKRecurrenceFrequency.Daily;
                        break;
                    }
                var recurrenceEnd = rr.End.Type.HasValue ? EKRecurrenceEnd.FromEndDate((NSDate) DateTime.SpecifyKind(rr.End.Type.Value, DateTimeKind.Local)) : null;
                var nativeCalendarRule = new EKRecurrenceRule(frequency, rr.Interval, recurrenceEnd);
                ev.AddRecurrenceRule(nativeCalendarRule);               
                });
            }

        static void ProcessAlerts(EKEvent ev, List<AlertModel> alerts)
            {
            alerts.ForEach(al =>
            {
                if (al is null) return;
                if (al.Absolute is null) return;
                var newAlert = EKAlarm.FromDate((NSDate) DateTime.SpecifyKind(((DateTime)al.Absolute), DateTimeKind.Local));
                ev.AddAlarm(newAlert);
                });
            }

        static void ProcessInvitees(EKEvent ev, List<ContactModel> invitees)
            {
            var attendees = new List<EKParticipant>();
            if (ev.Attendees != null)
                attendees.AddRange(ev.Attendees);
            var array = new NSMutableArray();
            foreach (var a in attendees)
                {
                if (array.Any(r => ((EKParticipant) r).Url?.AbsoluteString == a.Url?.AbsoluteString))
                    continue;
                array.Add(a);
                }
            ev.SetValueForKey(array, new NSString("attendees"));
            return;
            }

        void SaveEvent(EKEventStore store, EKEvent ev, EKSpan span = EKSpan.ThisEvent)
            {
            bool changed = store.SaveEvent(ev, span, true, out NSError error);
            if (changed) _calendarAppHelper.SaveToAppGroup();
            if (error != null)
                {
                Log.Exception (new Exception ($"{error.Description}"),
                    "Most likely cause of this is a a user selected feature such as a recurring event, and the iCloud Calendar server rejecting the user selected feature.");
                Task report;
                    report = new Task(async () =>
                    {
                        CalendarHelperUxCallbackErrorViaAppMessagingCenter("Save issue",
                            $"Error: {error.Description} \n\n If there is a conflict with iCloud Calendar such as imposing a rule type that iCloud does not support, then that will be logged here.");
                    });
                report.Start();
                }
            }

        EKEventStore EventStore
            {
            get
                {
                if (_getCalendarsStore == null)
                    _getCalendarsStore = new EKEventStore();
                return _getCalendarsStore;
                }
            }

        public async void DeleteCalendar (BaseCalendarModel calendar)
            {
            var action = await LordeZoDependencyService.Instance.Device.DisplayActionSheet(
                LordeZoDependencyService.Instance.Localize.Translate("delete-calendar-title"),
                LordeZoDependencyService.Instance.Localize.Translate("cancel"),
                null,
                LordeZoDependencyService.Instance.Localize.Translate("delete"));

            if (action == LordeZoDependencyService.Instance.Localize.Translate("delete"))
                {
                LockedDelete(calendar);
                }
            }
        
        void LockedDelete(BaseCalendarModel calendar)
            {
            lock (_lock)
                {
                string calendarId = calendar.UniqueId;
                var calendarModel = GetOrUpdateCalendarModel(calendar.Type.ToString().Replace(".", ""), calendarId, true).CopyProperties(calendar);
                }
            }

        public void SetCalendarExcludeFilter(List<string> toExclude)
            {
            _appHelper.SetCalendarExcludeFilter(toExclude);
            }

        public async void PopulateFullList(DateTime date)
            {
            if (_fullListPopulating) return;

            _fullListPopulating = true;

            if (_timeZones == null)
                _timeZones = await Task.Run(TimeZoneInfo.GetSystemTimeZones);

            if (_fullList == null)
                _fullList = new List<TimeZoneModel>();
            _fullList.Clear();

            var tasks = new Task[_timeZones.Count];
            foreach (var timeZone in _timeZones)
                {
                tasks[_timeZones.IndexOf(timeZone)] = Task.Run(() =>
                {
                    var tzm = new TimeZoneModel();
                    TimeZoneModel.MapTimeZone(tzm, timeZone, date);
                    lock (_fullList)
                        {
                        _fullList.Add(tzm);
                        }
                    });
                }

            await Task.WhenAll(tasks);

            _fullListPopulating = false;
            }
        }
    }
