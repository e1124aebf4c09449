/*
 * Tests drive the application through its lifecycle: leaving for and returning from the
 * background, memory warnings, termination, launch with calendar access denied, the first-run
 * onboarding, and the widget data written on a calendar change. Each test launches through
 * StartTests and steers UIApplication with simulated transitions. It then checks what the app left
 * behind in its pages, log file, settings, alerts, badge number or app group files, and undoes
 * what it changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using allano.iOS.Common;
using allano.Translations.Resx;
using Allano.XF;
using Calendar.Standard.Helpers;
using EventKit;
using Foundation;
using UIKit;
using Utils;
using Utils.Standard.Container;
using Utils.Standard.Settings;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace Tests
{
    public class LifecycleTests
    {
        /// <summary>
        /// Every test launches this same application type.
        /// </summary>
        static readonly Type ProgramA = typeof(myCalPRO.iOS.Application);

        [Fact]
        public void BackFromTheBackgroundTheMainPageIsRebuiltAndATimeZoneChangeIsNoticedAndTheBadgeCountsToday()
        {
            var navigation = StartTests.Start(ProgramA);
            var page = Assert.IsType<PrimaryPage>(navigation.RootPage);
            var content = page.Content;
            var zone = NSTimeZone.DefaultTimeZone;
            // Picks a zone that differs from the current one, so the change is always seen: Lisbon
            // when already in Tokyo, otherwise Tokyo.
            var other = zone.Name == "Asia/Tokyo" ? "Europe/Lisbon" : "Asia/Tokyo";
            // Baseline, so exactly one more warning can be checked.
            var warnings = DI.Resolve<IiOSApplicationHelper>().MemoryWarnings;

            // The zone is switched while the app is in the background and set back only after the
            // foreground transition, so that transition is what must notice it.
            UIApplication.SharedApplication.EnterBackground();
            UIApplication.SharedApplication.ReceiveMemoryWarning();
            NSTimeZone.DefaultTimeZone = NSTimeZone.FromName(other);
            UIApplication.SharedApplication.EnterForeground();
            NSTimeZone.DefaultTimeZone = zone;

            // CalendarChanged reached the page, which laid itself out anew.
            Assert.NotSame(content, page.Content);
            var log = DI.Resolve<IInternalLog>();
            // The log is written out before the file is read.
            Utils.Log.WriteLog();
            Assert.Contains($"Time zone changed from {zone.Name} to {other}", log.FileReadAllText(Path.Combine(log.LogPath, "log.txt")));
            Assert.Equal(warnings + 1, DI.Resolve<IiOSApplicationHelper>().MemoryWarnings);

            // Two events today, one running (both kept on today's date near midnight), a reminder
            // overdue since midnight and one overdue since an earlier month: once the year view
            // shows them, the badge counts them as the app goes to the background.
            var now = DateTime.Now;
            // Running starts five minutes ago but no earlier than midnight, and Later starts in
            // five minutes but no later than 23:59:59. At 00:02, for example, Running starts at
            // 00:00, so both stay on today.
            var events = new[] { MainPageTests.Save("Running", new[] { now.AddMinutes(-5), DateTime.Today }.Max()),
                MainPageTests.Save("Later", new[] { now.AddMinutes(5), DateTime.Today.AddDays(1).AddSeconds(-1) }.Min()) };
            ReminderTests.SaveReminder("Overdue", DateTime.Today);
            ReminderTests.SaveReminder("OldOverdue", DateTime.Today.AddDays(-40));
            // Waits until today's month row draws "Later", so the events are loaded before the
            // badge is computed.
            MainPageTests.Until(() => MainPageTests.Drawn(MainPageTests.Row(MainPageTests.ShownPage(StartTests.ShownYearView(navigation)), DateTime.Today.Month)).Contains("Later"));
            UIApplication.SharedApplication.EnterBackground();
            // Read straight after the background transition, before the cleanup changes the store.
            var badge = (int)UIApplication.SharedApplication.ApplicationIconBadgeNumber;
            foreach (var ev in events)
                new EKEventStore().RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
            ReminderTests.Remove("Overdue");
            ReminderTests.Remove("OldOverdue");
            MainLoop.RunUntilIdle();

            // Two events today plus two overdue reminders give 4.
            Assert.Equal(4, badge);
        }

        [Fact]
        public void ASettingChangedDuringARunIsKeptWhenTheAppIsTerminated()
        {
            StartTests.Start(ProgramA);
            var portrait = InternalSettings.FullscreenPortrait;
            // The setting is flipped, then the app is terminated so the termination path must keep
            // it.
            InternalSettings.FullscreenPortrait = !portrait;

            UIApplication.SharedApplication.Terminate();
            // Set back in memory before relaunching, so the launch can only get the flipped value
            // from what termination kept.
            InternalSettings.FullscreenPortrait = portrait;
            StartTests.Start(ProgramA);
            var kept = InternalSettings.FullscreenPortrait;
            // Restored and saved so later tests start from the original setting.
            InternalSettings.FullscreenPortrait = portrait;
            DI.Resolve<IAppSettings>().Save();

            Assert.Equal(!portrait, kept);
        }

        [Fact]
        public void WithCalendarAccessDeniedTheLaunchShowsTheAccessAlert()
        {
            // Denied only for the launch; finally restores access even if the launch throws.
            EKEventStore.SetAuthorizationStatus(EKEntityType.Event, EKAuthorizationStatus.Denied);
            try
            {
                StartTests.Start(ProgramA);
            }
            finally
            {
                EKEventStore.SetAuthorizationStatus(EKEntityType.Event, EKAuthorizationStatus.Authorized);
            }

            var alert = Assert.IsType<UIAlertController>(Dialogue.PresentingVC);
            Assert.Equal(Localized.CalendarAccessDenied, alert.Title);
            Assert.Equal(Localized.CalendarAccessDeniediPhoneEnable(Utils.XF.Configuration.Shared.AppName), alert.Message);
            // The alert has one action; tapping it must dismiss the alert.
            alert.Actions.Single().Tap();
            Assert.IsNotType<UIAlertController>(Dialogue.PresentingVC);
        }

        [Fact]
        public void AFirstLaunchShowsTheSplashThenTheOnboardingWhoseStepsOpenTheMainPageAsTheNextLaunchDoes()
        {
            // Clearing the requested-access flag makes the launch behave as a first launch.
            Preferences.Set(allano.Resx.Constants.Calendars.RequestedAccess, false);
            // Counted before the launch so the windows it adds can be told apart.
            var windows = UIApplication.SharedApplication.Windows.Length;
            // Run returns the page the launch ends on, which must be the onboarding.
            var onboarding = Assert.IsType<OnboardingPage>(StartTests.Run(ProgramA));

            // One of the new windows hosts the splash: its root renderer's element has a SplashApp
            // parent.
            Assert.Contains(UIApplication.SharedApplication.Windows.Skip(windows), w => (w.RootViewController as IVisualElementRenderer)?.Element.Parent is SplashApp);
            var layout = (StackLayout)onboarding.Content;
            Assert.Equal(string.Format(AppResources.Welcome_to__0_, Utils.XF.Configuration.Shared.AppName), ((Label)layout.Children[0]).Text);
            ((IButtonController)layout.Children[1]).SendClicked();
            // Stage 1 tells why access is asked.
            Assert.True(SpinWait.SpinUntil(() => { MainLoop.RunUntilIdle(); return ((Label)layout.Children[0]).Text?.EndsWith("will now be guided through that process") == true; }, 10000));
            // Three more clicks take the onboarding through its remaining steps to the main page.
            for (var step = 1; step < 4; step++)
                ((IButtonController)layout.Children[1]).SendClicked();
            MainLoop.RunUntilIdle();

            // The app delegate's window now shows a navigation page rooted at the primary page.
            var shown = (NavigationPage)((IVisualElementRenderer)UIApplication.SharedApplication.Delegate.Window.RootViewController).Element;
            Assert.IsType<PrimaryPage>(shown.RootPage);
            // A further launch goes straight to the primary page, with no onboarding.
            Assert.IsType<PrimaryPage>(Assert.IsType<NavigationPage>(StartTests.Run(ProgramA)).RootPage);
        }

        [Fact]
        public void AnEventChangeWritesTodaysEventsForTheWidgetsAndAsksThemToReload()
        {
            StartTests.Start(ProgramA);
            var store = new EKEventStore();
            // A unique title, so an older event or an older file entry cannot satisfy the check.
            var title = "Widget " + Guid.NewGuid();
            var ev = new EKEvent { Title = title, Calendar = store.DefaultCalendarForNewEvents, StartDate = (NSDate)DateTime.Now, EndDate = (NSDate)DateTime.Now.AddMinutes(1) };
            // Counts recorded reloadAllTimeLines messages, reading the list under a lock on it.
            int Reloads() { lock (ObjCRuntime.Messaging.Sent) return ObjCRuntime.Messaging.Sent.Count(s => s == "reloadAllTimeLines"); }
            var reloads = Reloads();

            // The saved event reaches the app as CalendarChanged.
            Assert.True(store.SaveEvent(ev, EKSpan.ThisEvent, out _));
            MainLoop.RunUntilIdle();
            // Today's events are expected in Events.json in the app group directory.
            var file = Path.Combine(Directories.AppGroup, "Events.json");

            // The main page hears of the change once the calendar helper's fetchers have read it.
            Assert.True(SpinWait.SpinUntil(() => { MainLoop.RunUntilIdle(); return Reloads() > reloads && File.Exists(file) && File.ReadAllText(file).Contains(title); }, 10000));
            // Removes the event so it does not appear in later tests.
            store.RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
        }
    }
}
