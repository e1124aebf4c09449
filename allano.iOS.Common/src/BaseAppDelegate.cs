using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using Contacts;
using Foundation;
using Autofac;
using AutoMapper;
using EventKit;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Calendar;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;
using Utils;
using Utils.Helpers;
using Utils.Standard.Helpers;
using Utils.Standard.Settings;
using LordeZo.XF.Fluent;

namespace allano.iOS.Common
{
    /// <summary>
    /// App delegate base shared by the iPhone and iPad apps; subclasses override the virtual hooks
    /// for settings, access requests and the changes dialog.
    /// </summary>
    public class BaseAppDelegate : FormsApplicationDelegate
    {
        string _currentTimeZone;
        App _app;
        ICalendarHelper _calendar;
        IAddressBook _addressBook;
        IApplicationHelper _appHelper;
        ICalendarAppHelper _calendarAppHelper;
        IAnalyticsHelper _analyticsHelper;
        /// <summary>
        /// Stored as an int rather than a bool, so it can count returns to the foreground.
        /// </summary>
        int _willEnterForeground;

        readonly string _identifier;
        /// <summary>
        /// Static, so the value set through RequestReminders is shared by every delegate instance
        /// and can be set before one exists.
        /// </summary>
        static bool _requestReminders;
        Action<ContainerBuilder> _overrideRegistrations;

        /// <summary>
        /// Subclasses supply their own App Center secret; the base getter has no value of its own.
        /// </summary>
        public virtual string AppCenterSecret {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Set-only, so callers can change the reminder flag but not read it back through this
        /// property.
        /// </summary>
        public static bool RequestReminders {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _requestReminders = value;
            }
        }

        /// <summary>
        /// The overrides share the Action&lt;ContainerBuilder&gt; shape of CommonRegister's
        /// registration overrides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseAppDelegate (Action<ContainerBuilder> overrideRegistrations = null)
        {
            _overrideRegistrations = overrideRegistrations;
        }

        /// <summary>
        /// True once the launch has loaded the main page.
        /// </summary>
        public bool IsInitialized { get; private set; }

        public override bool FinishedLaunching (UIApplication app, NSDictionary options)
        {
            XFApplicationDelegate.Current = this;
            allano.Translations.ResourceHelper.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture;
            Forms.Init ();
            InitializerService.XamarinInitialized = true;
            // The splash shows while the start-up work runs; LoadMainPage replaces it.
            LoadApplication (new SplashApp ());
            // The folder shared with the widgets; the app's own files go there too.
            Calendar.Standard.Helpers.Directories.AppGroup = NSFileManager.DefaultManager.GetContainerUrl ("group." + NSBundle.MainBundle.BundleIdentifier).Path;

            // The app's name and theme colours, set before the registrations and pages read them.
            var configuration = Utils.XF.Configuration.Shared;
            configuration.AppName = new LordeZo.Helpers.AppHelper ().Name;
            configuration.UserAccentColour = LordeZo.RGBA.Blue;
            configuration.TintColour = LordeZo.RGBA.Blue;
            configuration.UserDarkColour = LordeZo.RGBA.DarkGrey;
            configuration.UserDarkColourPressed = LordeZo.RGBA.Black;
            configuration.UserDarkTextColor = LordeZo.RGBA.White;
            configuration.TableBackgroundColour = LordeZo.RGBA.White;

            // One container for the whole app: the registrations of the iOS utilities, calendar
            // and reminders join the program's own overrides.
            CommonRegister.Run (builder => {
                Utils.Register.Run (builder);
                Calendar.Register.Run (builder);
                Reminders.Register.Run (builder);
                builder.RegisterType<OnboardingPageModel> ().As<IOnboardingPageModel> ();
                builder.RegisterType<OnboardingPage> ().As<IOnboardingPage> ();
                _overrideRegistrations?.Invoke (builder);
            }, PlatformMappings.Run);

            InstallSettings ();
            SetupChangesDialog ();
            _calendar = Utils.Standard.Container.DI.Resolve<ICalendarHelper> ();
            LoadMainPage ();
            Reminders.Register.RunAfterBuild ();
            // Asked once the main page shows, so a denial's alert is shown over it.
            RequestAccess ();
            RequestContactAccess ();
            CheckTimeZone ();
            // A crash on the last run is offered for mailing over the main page.
            Utils.Standard.Container.DI.Resolve<IiOSApplicationHelper> ().CheckForPreviousCrash (() => { });
            IsInitialized = true;

            return base.FinishedLaunching (app, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void SetupChangesDialog ()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LogAnalytics ()
        {
        }

        /// <summary>
        /// The app settings load and save the InternalSettings values (those marked JsonProperty)
        /// as one JSON text in the preferences store; the saved values are read back at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void InstallSettings ()
        {
            var settings = Utils.Standard.Container.DI.Resolve<IAppSettings> ();
            var properties = typeof (InternalSettings).GetProperties ().Where (p => p.CanWrite && p.IsDefined (typeof (JsonPropertyAttribute), false)).ToList ();
            settings.SaveAction = () => Xamarin.Essentials.Preferences.Set (nameof (InternalSettings),
                JsonConvert.SerializeObject (properties.ToDictionary (p => p.Name, p => p.GetValue (null))));
            settings.LoadAction = () => {
                var saved = JObject.Parse (Xamarin.Essentials.Preferences.Get (nameof (InternalSettings), "{}"));
                foreach (var property in properties.Where (p => saved [p.Name] != null))
                    property.SetValue (null, saved [property.Name].ToObject (property.PropertyType));
            };
            settings.Load ();
        }

        /// <summary>
        /// Virtual so a subclass can choose which of calendar, reminder and contact access to ask
        /// for.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual async void RequestAccess ()
        {
            // At the first launch the onboarding asks, one step at a time.
            if (!Xamarin.Essentials.Preferences.Get (allano.Resx.Constants.Calendars.RequestedAccess, false))
                return;
            var store = new EKEventStore ();
            if (!(await store.RequestAccessAsync (EKEntityType.Event)).Item1)
                Alerts.CalendarAccessRequired ();
            else if (_requestReminders && !(await store.RequestAccessAsync (EKEntityType.Reminder)).Item1)
                Alerts.ReminderAccessRequired ();
        }

        /// <summary>
        /// Asks for the contacts, whose dates the calendar shows; the address book opens once they
        /// are granted. A denial or restriction is told over the main page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RequestContactAccess ()
        {
            new CNContactStore ().RequestAccess (CNEntityType.Contacts, (granted, error) => BeginInvokeOnMainThread (() => {
                if (granted)
                    _addressBook = Utils.Standard.Container.DI.Resolve<IAddressBook> ();
                else if (CNContactStore.GetAuthorizationStatus (CNEntityType.Contacts) == CNAuthorizationStatus.Restricted)
                    Alerts.AddressBookRestricted ();
                else
                    Alerts.AddressBookAccessRequired ();
            }));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoadMainPage ()
        {
            _app = new App (false, _requestReminders);
            LoadApplication (_app);
        }

        /// <summary>
        /// Lifecycle overrides from here on replace the base delegate's behaviour, since none of
        /// them calls base.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidEnterBackground (UIApplication application)
        {
            CalendarSettings.SetupApplicationBadge ();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillEnterForeground (UIApplication application)
        {
            _willEnterForeground++;
            CheckTimeZone ();
            ReloadAsync ();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillTerminate (UIApplication application)
        {
            Utils.Standard.Container.DI.Resolve<IAppSettings> ().Save ();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void UserActivityUpdated (UIApplication application, NSUserActivity userActivity)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidFailToContinueUserActivitiy (UIApplication application, string userActivityType, NSError error)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidRegisterUserNotificationSettings (UIApplication application, UIUserNotificationSettings notificationSettings)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FailedToRegisterForRemoteNotifications (UIApplication application, NSError error)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReceiveMemoryWarning (UIApplication application)
        {
            Utils.Standard.Container.DI.Resolve<IiOSApplicationHelper> ().MemoryWarnings++;
        }

        /// <summary>
        /// Being async void, an exception thrown here cannot be awaited or caught by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        async void ReloadAsync ()
        {
            // The calendars may have changed while the app was away: what was read is dropped and
            // the pages read them again.
            await _calendar.ClearSync ();
            Utils.Standard.Container.DI.Resolve<LordeZo.XF.Controls.Helpers.IMessagingHelper> ().Send (Calendar.Standard.XF.Setup.Messages.CalendarChanged);
        }

        /// <summary>
        /// Notes the device's time zone; a zone other than the one noted last means the device
        /// moved, and local times are worked out afresh in the new one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CheckTimeZone ()
        {
            var zone = NSTimeZone.DefaultTimeZone.Name;
            if (_currentTimeZone != null && zone != _currentTimeZone) {
                Utils.Log.I ($"Time zone changed from {_currentTimeZone} to {zone}");
                TimeZoneInfo.ClearCachedData ();
            }
            _currentTimeZone = zone;
        }
    }
}
