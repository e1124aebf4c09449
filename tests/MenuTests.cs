/*
 * Drives the year view's event and day menus through the running program. Each test puts events in
 * the shared EventKit store, starts Program A and finds this month's row on this year's page. It
 * then fires the row's tap or long-press recognizer where the row draws an event or a day, taps
 * buttons of the menu that opens, and reads the store or the row's private fields. The helpers
 * share one store and the static Dialogue presenter, so a menu must be showing before Tap runs.
 * Every test removes what it saved, including the two events ThisYear adds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calendar;
using Calendar.Day;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using CoreGraphics;
using Contacts;
using CoreLocation;
using EventKit;
using EventKitUI;
using Foundation;
using UIKit;
using Utils;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        static EKEventStore Store => SharedEventStore.Store;

        /// <summary>
        /// Flattens a view tree depth first, with the view itself ahead of its descendants, so that
        /// OfType and Single can search the whole presented hierarchy; the tests outside this class
        /// use it too.
        /// </summary>
        internal static UIView[] All(UIView view) => new[] { view }.Concat(view.Subviews.SelectMany(All)).ToArray();

        static EKEvent Save(string title, DateTime start) => MainPageTests.Save(title, start);

        /// <summary>
        /// Matches titles exactly, so tests can count copies, such as the two after Duplicate or
        /// none after Delete.
        /// </summary>
        static EKEvent[] Stored(string title) =>
            Store.EventsMatching(Store.PredicateForEvents(null, null, null)).Where(e => e.Title == title).ToArray();

        /// <summary>
        /// StartDate is read back in the device's zone so it compares directly with values built as
        /// Day(n).AddHours(h).
        /// </summary>
        static DateTime Start(EKEvent ev) => ((DateTime)ev.StartDate).ToLocalTime();

        static void Remove(string title)
        {
            // Removes every stored event with the title, one occurrence each, then lets the main
            // loop settle so the program's change handlers finish before the next step.
            foreach (var ev in Stored(title))
                Store.RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
            MainLoop.RunUntilIdle();
        }

        // Events are read off the main thread and handed over on it.
        static void Until(Func<bool> done) => MainPageTests.Until(done);

        /// <summary>
        /// Takes a day of the current month; a day past the month's end throws, which is why the
        /// repeat test filters its expected days by DaysInMonth.
        /// </summary>
        static DateTime Day(int day) => new DateTime(DateTime.Today.Year, DateTime.Today.Month, day);

        // Program A started with two events of this month in the store: this year's page of the
        // year view the main page shows.
        static YearBody ThisYear(EKStructuredLocation place = null, NSTimeZone zone = null)
        {
            // Dentist is saved once, then saved again with the place and zone so that the stored
            // event carries them before the program starts and reads it.
            var dentist = Save("Dentist", Day(10).AddHours(9));
            dentist.StructuredLocation = place;
            dentist.TimeZone = zone;
            Store.SaveEvent(dentist, EKSpan.ThisEvent, true, out _);
            Save("Party", Day(20).AddHours(18));
            // Party, on the 20th at 18:00, is the event that must survive the menu actions aimed
            // at Dentist.
            var view = StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application)));
            // Single throws if the year view holds no page for the current year, or more than one.
            var body = All(view).OfType<YearBody>().Single(b => b.Date.Year == DateTime.Today.Year);
            // A measured height above zero shows that the row has laid out its events, so
            // hit-testing by location can find them.
            Until(() => Row(body).ActualHeightRequired > 0);
            return body;
        }

        /// <summary>
        /// The row is picked by the month of its From date, so it is always the current month's
        /// row.
        /// </summary>
        static EventCalendarRow Row(YearBody body) => All(body).OfType<EventCalendarRow>().Single(r => r.From.Month == DateTime.Today.Month);

        // The user touches the row where it drew the event.
        static void Touch<T>(YearBody body, string title, UIGestureRecognizerState state = UIGestureRecognizerState.Recognized) where T : UIGestureRecognizer
        {
            // The row is drawn first so that GetEventByLocation answers for the laid-out events.
            var row = Row(body);
            MainPageTests.Draw(row);
            // Scans a 2-point grid from the top 600 points across the row's width, and takes the
            // first point that hits the titled event; First throws when the event is not drawn
            // there.
            var spot = Enumerable.Range(0, 300).SelectMany(y => Enumerable.Range(0, (int)row.Bounds.Width / 2).Select(x => new CGPoint(2 * x, 2 * y)))
                .First(pt => row.GetEventByLocation(pt)?.Title == title);
            row.GestureRecognizers.OfType<T>().Single().Fire(spot, state);
        }

        // The user presses on the day, away from its events: the row's days lie side by side across it.
        static void LongPress(YearBody body, DateTime day)
        {
            // The x coordinate is the centre of the day's column: with a width of 310 and 31 days,
            // day 12 gives 310 × 11.5 / 31 = 115. A y of 1 keeps the press at the row's top edge.
            var row = Row(body);
            row.GestureRecognizers.OfType<UILongPressGestureRecognizer>().Single()
                .Fire(new CGPoint(row.Bounds.Width * (day.Day - 0.5) / row.DateSet.Length, 1), UIGestureRecognizerState.Began);
        }

        // The user taps the shown menu's button.
        static void Tap(string title)
        {
            // Single throws unless exactly one button of the presented view bears the title.
            // Running the loop afterwards lets the chosen action finish before the test reads
            // anything.
            All(Dialogue.PresentingVC.View).OfType<UIButton>().Single(b => b.TitleLabel.Text == title).GestureRecognizers.Single().Fire();
            MainLoop.RunUntilIdle();
        }

        // The event as the row holds it, once it was read again.
        static CalendarEvent Shown(YearBody body, Func<CalendarEvent, bool> done)
        {
            // Reads the row's private _events list by reflection and picks the CalendarEvent
            // titled Dentist. Until waits for it to be present and to satisfy done, and Find runs
            // again so the caller gets the object the row holds now.
            CalendarEvent Find() => ((List<IEvent>)typeof(CalendarRow).GetField("_events", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Row(body))).OfType<CalendarEvent>().SingleOrDefault(e => e.Title == "Dentist");
            Until(() => Find() is CalendarEvent ev && done(ev));
            return Find();
        }

        [Fact]
        public void TappingAnEventShowsItsMenuWhoseDeleteRemovesItFromTheStore()
        {
            var body = ThisYear();

            Touch<UITapGestureRecognizer>(body, "Dentist");
            // The button titles are captured before Delete is tapped, because the tap closes the
            // menu.
            var menu = All(Dialogue.PresentingVC.View).OfType<UIButton>().Select(b => b.TitleLabel.Text).ToList();
            Tap("Delete");

            // Only an invitation is offered for deleting as spam.
            Assert.DoesNotContain("Delete as spam", menu);
            Assert.Empty(Stored("Dentist"));
            // Party must stay untouched, so Delete removes only the tapped event.
            Assert.Single(Stored("Party"));
            Remove("Party");
        }

        [Fact]
        public void ARepeatingEventsMenuEditsAndDeletesTheTappedOccurrenceOnly()
        {
            // A weekly rule with no end, starting on the 1st, gives occurrences on the 1st, 8th,
            // 15th, 22nd and 29th.
            var weekly = Save("Weekly", Day(1).AddHours(9));
            weekly.AddRecurrenceRule(new EKRecurrenceRule(EKRecurrenceFrequency.Weekly, 1, null));
            Store.SaveEvent(weekly, EKSpan.ThisEvent, true, out _);
            var body = ThisYear();
            var row = Row(body);
            MainPageTests.Draw(row);
            // This scan uses a 1-point grid and requires both the title and a start on the 15th,
            // so it hits that one occurrence rather than the first one drawn.
            var spot = Enumerable.Range(0, 300).SelectMany(y => Enumerable.Range(0, (int)row.Bounds.Width).Select(x => new CGPoint(x, y)))
                .First(pt => row.GetEventByLocation(pt) is CalendarEvent e && e.Title == "Weekly" && e.StartDate.Day == 15);

            row.GestureRecognizers.OfType<UITapGestureRecognizer>().Single().Fire(spot);
            // The editor must open on the tapped occurrence, 15th at 9:00, and Cancel leaves the
            // series unchanged before the delete.
            Tap("Edit Event");
            var editor = (EKEventEditViewController)UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController;
            var edited = Start(editor.Event);
            editor.Cancel();
            MainLoop.RunUntilIdle();
            row.GestureRecognizers.OfType<UITapGestureRecognizer>().Single().Fire(spot);
            Tap("Delete");
            // Ok confirms the deletion of the single occurrence.
            Tap("Ok");
            var left = Store.EventsMatching(Store.PredicateForEvents((NSDate)Day(1), (NSDate)Day(1).AddMonths(1), null))
                .Where(e => e.Title == "Weekly").Select(e => Start(e).Day).ToList();
            // FutureEvents, applied to the first occurrence, removes the whole series.
            Store.RemoveEvent(weekly, EKSpan.FutureEvents, true, out _);
            Remove("Dentist");
            Remove("Party");

            Assert.Equal(Day(15).AddHours(9), edited);
            // Day 29 is dropped in a 28-day month, so the expectation matches the occurrences that
            // exist.
            Assert.Equal(new[] { 1, 8, 22, 29 }.Where(d => d <= DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month)), left);
        }

        [Fact]
        public void TheEventMenusEditOpensTheEditorOnTheEvent()
        {
            var body = ThisYear();

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Edit Event");
            // The test reads the editor's title before saving, since Save dismisses it.
            var editor = Assert.IsAssignableFrom<EKEventEditViewController>(UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController);
            var title = editor.Title;
            editor.Event.Title = "Doctor";
            editor.Save();
            MainLoop.RunUntilIdle();

            Assert.Equal("Edit Event", title);
            // The renamed event keeps its start and Dentist is gone, which shows the editor
            // changed the same event rather than adding one.
            Assert.Equal(Day(10).AddHours(9), Start(Stored("Doctor").Single()));
            Assert.Empty(Stored("Dentist"));
            Remove("Doctor");
            Remove("Party");
        }

        [Fact]
        public void TheEventMenusDelayMovesTheEventAnHourLaterAlsoOneWrittenInAnotherZone()
        {
            // The event is written in another zone, while the expected start below is read in the
            // device's zone, so the delay must add exactly one hour whatever the event's zone.
            var body = ThisYear(zone: NSTimeZone.FromName("Asia/Tokyo"));

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Delay");
            Tap("One hour later");

            Assert.Equal(Day(10).AddHours(10), Start(Stored("Dentist").Single()));
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void TheEventMenusDuplicateAddsACopyOfTheEvent()
        {
            var body = ThisYear();
            // The original's identifier is kept so the editor can be shown to open on the new
            // copy.
            var original = Stored("Dentist").Single().EventIdentifier;

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Duplicate");

            // Both copies start at the same time.
            Assert.Equal(new[] { Day(10).AddHours(9), Day(10).AddHours(9) }, Stored("Dentist").Select(Start));
            var editor = Assert.IsAssignableFrom<EKEventEditViewController>(UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController);
            Assert.NotEqual(original, editor.Event.EventIdentifier);
            editor.Cancel();
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void TheEventMenusPrintSendsTheShownYearWithItsEventsToThePrinterAlsoAfterTheCalendarButton()
        {
            ThisYear();
            // Pressing a toolbar button of the navigation page and then finding the year page
            // again checks that printing still works after the view was rebuilt.
            var navigation = (Xamarin.Forms.NavigationPage)Xamarin.Forms.Application.Current.MainPage;
            ((Xamarin.Forms.IButtonController)MainPageTests.Button(navigation, 2)).SendClicked();
            MainLoop.RunUntilIdle();
            var body = All(StartTests.ShownYearView(navigation)).OfType<YearBody>().Single(b => b.Date.Year == DateTime.Today.Year);
            Until(() => Row(body).ActualHeightRequired > 0);

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Print");
            // The print system draws the page it was handed.
            var renderer = UIPrintInteractionController.SharedPrintController.PrintPageRenderer;
            // A 600×800 rectangle stands in for the printer's page; drawing page 0 makes the
            // renderer build its view.
            renderer.DrawContentForPage(0, new CGRect(0, 0, 600, 800));

            // The renderer's private _view holds the year view it printed.
            var printed = (PrintYearView)renderer.GetType().GetField("_view", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(renderer);
            var page = All(printed).OfType<YearBody>().Single();
            Assert.Equal(DateTime.Today.Year, page.Date.Year);
            // Distinct allows an event to be reported more than once for its day.
            Assert.Equal(new[] { "Dentist" }, MainPageTests.Found(Row(page), Day(10)).Distinct());
            Assert.Equal(new[] { "Party" }, MainPageTests.Found(Row(page), Day(20)).Distinct());
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void ACompletedEventKeepsTheCompletionColourPickedForItUntilCleared()
        {
            var body = ThisYear();

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Mark As Completed");
            // The next touch waits for the row to hold the completed event; otherwise the menu
            // could still offer the earlier choices.
            Shown(body, ev => ev.IsCompleted);
            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Completion Color");
            Tap("Green");

            // A green component of 128 marks that the picked colour has reached the row.
            var shown = Shown(body, ev => ev.Color.G == 128);
            // The values are captured as a tuple before Clear completed changes the same event.
            var picked = (shown.IsCompleted, shown.Color.R, shown.Color.G, shown.Color.B);
            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Clear completed");
            var cleared = Shown(body, ev => !ev.IsCompleted);

            Assert.Equal((true, 0, 128, 0), picked);
            // Cleared, it shows in its calendar's colour again.
            Assert.Null(cleared.Color);
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void AnEventKeepsTheCategoryTagPickedForIt()
        {
            var body = ThisYear();

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Set Category Tag");
            Tap("Work");

            // Waiting for any tag, then comparing it, catches a tag other than the one picked.
            Assert.Equal("Work", Shown(body, ev => ev.CategoryTag != null).CategoryTag);
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void TappingABirthdayShowsItsContactsMenuToCallThemOpenTheirCardOrTurnOffBirthdays()
        {
            // The contact's birthday falls on the 5th of this month, 40 years ago, so the year row
            // draws a label with that age.
            var contact = new CNMutableContact
            {
                GivenName = "Cy", FamilyName = "Lee", Birthday = new NSDateComponents { Year = DateTime.Today.Year - 40, Month = DateTime.Today.Month, Day = 5 },
                PhoneNumbers = new[] { new CNLabeledValue<CNPhoneNumber>("mobile", new CNPhoneNumber("+1 555-0100")) },
            };
            var request = new CNSaveRequest();
            request.AddContact(contact, null);
            // The contact is saved before the program starts so that the year view reads it at
            // launch.
            new CNContactStore().ExecuteSaveRequest(request, out _);
            try
            {
                var body = All(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application)))).OfType<YearBody>().Single(b => b.Date.Year == DateTime.Today.Year);
                Until(() => MainPageTests.Drawn(Row(body)).Contains("Cy Lee is 40"));

                Touch<UITapGestureRecognizer>(body, "Cy Lee is 40");
                Tap("Call");
                // The opened URL keeps only the digits of the stored number.
                Assert.Equal("tel:+15550100", UIApplication.SharedApplication.OpenedUrls.Last().AbsoluteString);
                Touch<UITapGestureRecognizer>(body, "Cy Lee is 40");
                Tap("Show contact");
                Assert.Equal("Cy", Assert.IsType<ContactsUI.CNContactViewController>(Dialogue.PresentingVC).Contact.GivenName);
                // The contact card is dismissed so that the next touch reaches the row again.
                Dialogue.Dismiss();
                Touch<UITapGestureRecognizer>(body, "Cy Lee is 40");
                Tap("Turn off birthdays");
                // The label must leave the row once birthdays are turned off.
                Until(() => !MainPageTests.Drawn(Row(body)).Contains("Cy Lee is 40"));
            }
            finally
            {
                // Runs even when an assertion fails: it sets the birthday setting the last menu
                // choice changed back to 1, then deletes the contact.
                Calendar.Settings.Birthdays.Value = 1;
                request = new CNSaveRequest();
                request.DeleteContact(contact);
                new CNContactStore().ExecuteSaveRequest(request, out _);
                MainLoop.RunUntilIdle();
            }
        }

        [Fact]
        public void TheMapsMenuOpensDirectionsToTheEventsPlaceInMaps()
        {
            // The place's coordinates are what the opened URL must carry.
            var body = ThisYear(new EKStructuredLocation { Title = "Clinic", GeoLocation = new CLLocation(51.5, -0.12) });
            // Holds the list of opened URLs, so Last below reads the URL that the directions
            // choice opened.
            var opened = UIApplication.SharedApplication.OpenedUrls;

            Touch<UITapGestureRecognizer>(body, "Dentist");
            Tap("Show in Maps");
            Tap("Directions in Maps");

            Assert.Equal("http://maps.apple.com/?ll=51.5,-0.12", opened.Last().AbsoluteString);
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void AnEventCopiedByALongPressIsPastedByTheDaysMenuOnThatDay()
        {
            var body = ThisYear();

            // A long press that begins on the event opens that event's menu, which offers Copy.
            Touch<UILongPressGestureRecognizer>(body, "Dentist", UIGestureRecognizerState.Began);
            Tap("Copy");
            // A long press on day 12, away from the events, opens that day's menu, which offers
            // the paste.
            LongPress(body, Day(12));
            Tap("Paste Event");

            // The pasted copy keeps the 9:00 start on the new day.
            Assert.Equal(new[] { Day(10).AddHours(9), Day(12).AddHours(9) }, Stored("Dentist").Select(Start).OrderBy(d => d));
            // Clears the static copied event so that a later test's day menu does not offer to
            // paste it.
            DayMenu.EventToCut = null;
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void ADaysMenuOpensTheEditorForANewEventOnThatDay()
        {
            // The long press lands on day 14, which holds no event.
            LongPress(ThisYear(), Day(14));
            Tap("Add Event");

            var editor = Assert.IsAssignableFrom<EKEventEditViewController>(UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController);
            // Only the date is compared, since the editor may choose its own time of day.
            Assert.Equal(Day(14), ((DateTime)editor.Event.StartDate).ToLocalTime().Date);
            editor.Cancel();
            Remove("Dentist");
            Remove("Party");
        }

        [Fact]
        public void ADaysPickedBackgroundImageIsCopiedAndPastedOntoAnotherDayWhichTheRowDraws()
        {
            var body = ThisYear();
            var picked = Path.GetTempFileName();
            // Three arbitrary bytes are enough; the test checks only that the file is copied
            // unchanged.
            File.WriteAllBytes(picked, new byte[] { 1, 2, 3 });

            LongPress(body, Day(3));
            Tap("Set Image");
            ((UIImagePickerController)Dialogue.PresentingVC).Pick(new NSDictionary(UIImagePickerController.ImageUrl, NSUrl.FromFilename(picked)));
            LongPress(body, Day(3));
            Tap("Copy Color");
            LongPress(body, Day(5));
            Tap("Paste Color");

            // The row's private dateImages maps a day to its image file path.
            var drawn = typeof(EventCalendarRow).GetField("dateImages", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Until(() => ((Dictionary<DateTime, string>)drawn.GetValue(Row(body))).ContainsKey(Day(5)));
            // Pasting copies the file's bytes to day 5's own path rather than sharing day 3's
            // file.
            Assert.Equal(File.ReadAllBytes(picked), File.ReadAllBytes(((Dictionary<DateTime, string>)drawn.GetValue(Row(body)))[Day(5)]));
            // A paste copied from a day without an image takes the image off.
            LongPress(body, Day(7));
            // Day 7 has no image, so its copied colour carries none.
            Tap("Copy Color");
            LongPress(body, Day(5));
            Tap("Paste Color");
            Until(() => !((Dictionary<DateTime, string>)drawn.GetValue(Row(body))).ContainsKey(Day(5)));
            // Removing the image also deletes day 5's file.
            Assert.False(File.Exists(CustomizationViewModel.BackgroundImagePath(Day(5))));
            foreach (var day in new[] { 3, 5 })
                File.Delete(CustomizationViewModel.BackgroundImagePath(Day(day)));
            Remove("Dentist");
            Remove("Party");
        }
    }
}
