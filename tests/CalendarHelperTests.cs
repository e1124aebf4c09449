/*
 * Tests drive the calendar helper and the event repository against the shared EventKit store, the
 * way a user or another calendar app would. Each test launches the application through StartTests,
 * seeds or changes events through the store or the helper, and pumps the main loop so queued
 * main-thread work finishes. It then reads the store back with a query bounded to today and
 * removes what it added. Events are looked up by title, so each test uses its own title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allano.XF;
using Calendar;
using Calendar.Repositories;
using Calendar.Standard.XF.Setup;
using EventKit;
using EventKitUI;
using Foundation;
using UIKit;
using Utils.Standard.Container;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class CalendarHelperTests
    {
        /// <summary>
        /// Every helper here reads and writes this one store, so events saved here are the same
        /// ones the app's helper sees.
        /// </summary>
        static EKEventStore Store => SharedEventStore.Store;

        // The controller shown over the main page.
        static EKEventEditViewController Editor() =>
            UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController as EKEventEditViewController;

        /// <summary>
        /// The converted value is turned into local time so it can be compared with DateTime.Today
        /// and hour offsets from it.
        /// </summary>
        static DateTime Local(NSDate date) => ((DateTime)date).ToLocalTime();

        /// <summary>
        /// Searches from midnight today to midnight tomorrow in all calendars (null list).
        /// SingleOrDefault returns null when no event has the title and throws when two do.
        /// </summary>
        static EKEvent Stored(string title) =>
            Store.EventsMatching(Store.PredicateForEvents((NSDate)DateTime.Today, (NSDate)DateTime.Today.AddDays(1), null)).SingleOrDefault(e => e.Title == title);

        // An event at 9 today, put in the store as a calendar app would.
        static EKEvent SaveAtNine(string title)
        {
            // FromStore ties the new event to the shared store, so that store's SaveEvent accepts
            // it.
            var ev = EKEvent.FromStore(Store);
            ev.Calendar = Store.DefaultCalendarForNewEvents;
            ev.Title = title;
            // The event runs from nine to ten today; the edit and delete tests pass this nine
            // o'clock start back as the occurrence's original start.
            ev.StartDate = (NSDate)DateTime.Today.AddHours(9);
            ev.EndDate = (NSDate)DateTime.Today.AddHours(10);
            // Commit is true so the write happens at once; the error is discarded.
            Store.SaveEvent(ev, EKSpan.ThisEvent, true, out _);
            return ev;
        }

        [Fact]
        public void ThePlusButtonsEditorSavesANewEventForTodayAndTheCalendarHearsOfIt()
        {
            // Every test launches anew so the DI registrations it resolves exist.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var changes = 0;
            // Subscribed before the editor opens, so a broadcast raised by the save is counted.
            MessagingCenter.Subscribe<object>(this, Messages.CalendarChanged, _ => changes++);

            // The task is not awaited; the next line reads the presented controller straight away.
            DI.Resolve<IPrimaryPageModel>().AddEventPageAsync();
            var editor = Editor();
            // A new event from the plus button starts on today's date.
            Assert.Equal(DateTime.Today, Local(editor.Event.StartDate).Date);
            editor.Event.Title = "Dentist";
            editor.Save();
            MainLoop.RunUntilIdle();
            // The calendar hears of it once the helper's fetchers have read the change.
            System.Threading.SpinWait.SpinUntil(() => { MainLoop.RunUntilIdle(); return changes > 0; }, 10000);
            // Unsubscribed before the asserts run.
            MessagingCenter.Unsubscribe<object>(this, Messages.CalendarChanged);

            var saved = Stored("Dentist");
            Assert.NotNull(saved);
            // No editor remains presented once it has saved.
            Assert.Null(Editor());
            Assert.True(changes > 0);
            // Removes the event so later runs find a single "Dentist".
            Store.RemoveEvent(saved, EKSpan.ThisEvent, true, out _);
        }

        [Fact]
        public void EditingAnEventsTimesThroughTheHelperMovesItInTheStore()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var ev = SaveAtNine("Standup");

            ((CalendarHelper)DI.Resolve<ICalendarHelper>()).EditEvent(ev.EventIdentifier, DateTime.Today.AddHours(9), DateTime.Today.AddHours(14), DateTime.Today.AddHours(15));
            // Pumps the loop so main-thread work queued by the edit is done before the store is
            // read.
            MainLoop.RunUntilIdle();

            var moved = Stored("Standup");
            // With the original start at nine, the event must now run from 14:00 to 15:00 local
            // time.
            Assert.Equal(DateTime.Today.AddHours(14), Local(moved.StartDate));
            Assert.Equal(DateTime.Today.AddHours(15), Local(moved.EndDate));
            Store.RemoveEvent(moved, EKSpan.ThisEvent, true, out _);
        }

        [Fact]
        public void DeletingAnEventThroughTheHelperRemovesItFromTheStore()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var ev = SaveAtNine("Lunch");

            ((CalendarHelper)DI.Resolve<ICalendarHelper>()).DeleteEvent(ev.EventIdentifier, DateTime.Today.AddHours(9));
            // Lets queued main-thread work from the delete finish before the store is read.
            MainLoop.RunUntilIdle();

            Assert.Null(Stored("Lunch"));
        }

        [Fact]
        public void TheAddEventQuickActionOpensTheEditorAndCancelStoresNothing()
        {
            // Quick actions come with the reminders purchase.
            Plugin.InAppBilling.CrossInAppBilling.MarkPurchased("com.dranora.mycalpro.reminder");
            // The launch runs while the purchase is marked, so the shortcut items are in place for
            // this test.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // Consuming the purchase and removing it from the settings, then saving, keeps later
            // launches from inheriting it.
            Plugin.InAppBilling.CrossInAppBilling.Current.ConsumePurchaseAsync("com.dranora.mycalpro.reminder", null);
            Utils.InternalSettings.InAppPurchases.Remove("com.dranora.mycalpro.reminder");
            DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
            var app = UIApplication.SharedApplication;
            // Counts what the store returns for a predicate with no dates and no calendars, to
            // compare after cancelling.
            var stored = Store.EventsMatching(Store.PredicateForEvents(null, null, null)).Length;

            // Picks the only shortcut whose type ends in "addevent"; Single throws if there are
            // none or several. The completion handler is ignored.
            app.Delegate.PerformActionForShortcutItem(app, app.ShortcutItems.Single(i => i.Type.EndsWith("addevent")), _ => { });
            var editor = Editor();
            Assert.Equal(DateTime.Today, Local(editor.Event.StartDate).Date);
            editor.Event.Title = "Gym";
            // Cancel discards the titled event, so the store's count must be unchanged.
            editor.Cancel();
            MainLoop.RunUntilIdle();

            Assert.Null(Editor());
            Assert.Equal(stored, Store.EventsMatching(Store.PredicateForEvents(null, null, null)).Length);
        }

        [Fact]
        public void TheEventRepositoryLeavesOutTheEventsOfAnExcludedCalendar()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var ev = SaveAtNine("Review");
            var repository = DI.Resolve<Calendar.Standard.Repositories.ICalendarEventRepository>();

            var all = repository.GetByDateRange(DateTime.Today, DateTime.Today.AddDays(1));
            // The third argument lists calendar identifiers to leave out; passing the seeded
            // event's own calendar must drop it.
            var left = repository.GetByDateRange(DateTime.Today, DateTime.Today.AddDays(1), new List<string> { ev.Calendar.CalendarIdentifier });
            // Both queries run at once; Until pumps the main loop until both tasks have finished.
            MainPageTests.Until(() => all.IsCompleted && left.IsCompleted);

            Assert.Contains(all.Result, e => e.Title == "Review");
            Assert.DoesNotContain(left.Result, e => e.Title == "Review");
            Store.RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
        }
    }
}
