/*
 * Tests check that contact dates (birthdays, anniversaries and other labelled dates) are read
 * through IContactEventRepository and drawn in the year view. Save and Delete write to
 * CNContactStore with save requests. Fetch asks the repository, as an IEventFetcher, for one day's
 * events in year display and waits through MainPageTests.Until. Shown waits until a month row of
 * the shown year page draws a title starting with the name. Every contact has the family name
 * "Lee", so titles read "<given> Lee".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calendar;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Contacts;
using Foundation;
using UIKit;
using Utils;
using Utils.Standard.Container;
using Xunit;

namespace Tests
{
    public class ContactTests
    {
        /// <summary>
        /// Read once for the class, so every test uses the same "today".
        /// </summary>
        static readonly DateTime Day = DateTime.Today;

        /// <summary>
        /// Keeps the month and day of day but sets the given year; with year Y, Date(20 May Y, Y -
        /// 30) gives 20 May of Y - 30.
        /// </summary>
        static NSDateComponents Date(DateTime day, int year) => new NSDateComponents { Year = year, Month = day.Month, Day = day.Day };

        static CNMutableContact Save(string given, NSDateComponents birthday, params CNLabeledValue<NSDateComponents>[] dates)
        {
            // The birthday may be null and dates may be empty.
            var contact = new CNMutableContact { GivenName = given, FamilyName = "Lee", Birthday = birthday, Dates = dates };
            var request = new CNSaveRequest();
            request.AddContact(contact, null);
            // Errors from the save are discarded.
            new CNContactStore().ExecuteSaveRequest(request, out _);
            return contact;
        }

        // The contact store is left empty again.
        static void Delete(params CNMutableContact[] contacts)
        {
            var request = new CNSaveRequest();
            foreach (var contact in contacts)
                request.DeleteContact(contact);
            new CNContactStore().ExecuteSaveRequest(request, out _);
            // Pumps the loop so the store change is handled before the next test starts.
            MainLoop.RunUntilIdle();
        }

        static List<IEvent> Fetch(DateTime day)
        {
            // The fetch is made with CalendarDisplayType.Year, as the year view would make it.
            var fetch = ((IEventFetcher)DI.Resolve<IContactEventRepository>()).FetchEvents(day, CalendarDisplayType.Year);
            MainPageTests.Until(() => fetch.IsCompleted);
            return fetch.Result;
        }

        // The titles the shown year page draws in the month's row, once it drew one with the name.
        static IEnumerable<string> Shown(YearBody page, int month, string name)
        {
            var row = MainPageTests.Row(page, month);
            // Waits until a title starting with the name is drawn, so the later assertions do not
            // run against a row still loading.
            MainPageTests.Until(() => MainPageTests.Drawn(row).Any(t => t.StartsWith(name)));
            return MainPageTests.Drawn(row);
        }

        [Fact]
        public void TheYearViewShowsTheBirthdaysAnniversariesAndOtherDatesOfSavedContactsOnTheirDays()
        {
            var year = Day.Year;
            // A birthday thirty years before this year should show as "Ann Lee is 30".
            var ann = Save("Ann", Date(new DateTime(year, 5, 20), year - 30));
            // Bob's anniversary from ten years back and his other date from five years back show
            // as "(10)" and "(5)". His third date has no year.
            var bob = Save("Bob", null,
                new CNLabeledValue<NSDateComponents>(CNLabelDateTime.Anniversary, Date(new DateTime(year, 10, 2), year - 10)),
                new CNLabeledValue<NSDateComponents>("_$!<Other>!$_", Date(new DateTime(year, 10, 15), year - 5)),
                new CNLabeledValue<NSDateComponents>(CNLabelDateTime.Anniversary, new NSDateComponents { Month = 10, Day = 20 }));
            // Cal's birthday and anniversary lie in next year, so nothing may show for them this
            // year.
            var cal = Save("Cal", Date(new DateTime(year, 5, 21), year + 1),
                new CNLabeledValue<NSDateComponents>(CNLabelDateTime.Anniversary, Date(new DateTime(year, 5, 22), year + 1)));
            // Dee's birthday has no year.
            var dee = Save("Dee", new NSDateComponents { Month = 5, Day = 23 });
            try
            {
                var page = MainPageTests.ShownPage(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application))));

                Assert.Contains("Ann Lee is 30", Shown(page, 5, "Ann"));
                var october = Shown(page, 10, "Bob");
                Assert.Contains("Bob Lee (10)", october);
                Assert.Contains("Bob Lee (5)", october);
                Assert.DoesNotContain("Bob Lee", october); // the anniversary without a year
                // Only Ann's birthday falls on the 20th; Person maps the event back to the contact
                // it came from.
                var birthday = Assert.IsType<BirthdayEvent>(Assert.Single(Fetch(new DateTime(year, 5, 20))));
                Assert.Equal("Ann", DI.Resolve<IContactEventRepository>().Person(birthday.Person).Contact.GivenName);
                // Dates of a later year show from that year on; a birthday without a year, every year.
                Assert.Empty(Fetch(new DateTime(year, 5, 21)));
                Assert.Empty(Fetch(new DateTime(year, 5, 22)));
                // A birthday without a year has the bare name as its title, with no age.
                Assert.Equal("Dee Lee", Assert.Single(Fetch(new DateTime(year, 5, 23))).Title);
            }
            finally
            {
                Delete(ann, bob, cal, dee);
            }
        }

        [Fact]
        public void AContactSavedWhileRunningShowsInTheYearViewAfterTheChange()
        {
            // The year view is already shown when Cy is saved, so Cy can only appear through the
            // store's change notification.
            var page = MainPageTests.ShownPage(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application))));
            var cy = Save("Cy", Date(new DateTime(Day.Year, 8, 8), Day.Year - 20));
            try
            {
                // Born twenty years before this year.
                Assert.Contains("Cy Lee is 20", Shown(page, 8, "Cy"));
            }
            finally
            {
                Delete(cy);
            }
        }

        [Theory]
        [InlineData(CNAuthorizationStatus.Denied, "Contacts Access Denied")]
        [InlineData(CNAuthorizationStatus.Restricted, "Contacts Access Restricted")]
        public void WithoutContactAccessTheLaunchSaysSoAndShowsNoContactDates(CNAuthorizationStatus status, string title)
        {
            var ann = Save("Ann", Date(Day, Day.Year - 30));
            // Access is changed after the save, so the contact exists but must not be read.
            CNContactStore.Authorization = status;
            try
            {
                StartTests.Start(typeof(myCalPRO.iOS.Application));

                // The launch presents an alert whose title names the status.
                Assert.Equal(title, Assert.IsType<UIAlertController>(Dialogue.PresentingVC).Title);
                Assert.Empty(Fetch(Day));
            }
            finally
            {
                // Access is restored before the delete so the cleanup can reach the store.
                CNContactStore.Authorization = CNAuthorizationStatus.Authorized;
                Delete(ann);
            }
        }
    }
}
