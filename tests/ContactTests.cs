using System;
using System.Collections.Generic;
using System.Linq;
using Calendar;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Calendar.Standard.XF.Setup;
using Contacts;
using Foundation;
using UIKit;
using Utils;
using Utils.Standard.Container;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class ContactTests
    {
        static readonly DateTime Day = DateTime.Today;

        static NSDateComponents Date(DateTime day, int year) => new NSDateComponents { Year = year, Month = day.Month, Day = day.Day };

        static CNMutableContact Save(string given, NSDateComponents birthday, params CNLabeledValue<NSDateComponents>[] dates)
        {
            var contact = new CNMutableContact { GivenName = given, FamilyName = "Lee", Birthday = birthday, Dates = dates };
            var request = new CNSaveRequest();
            request.AddContact(contact, null);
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
            MainLoop.RunUntilIdle();
        }

        static List<IEvent> Fetch(DateTime day) =>
            ((IEventFetcher)DI.Resolve<IContactEventRepository>()).FetchEvents(day, CalendarDisplayType.Year).Result;

        [Fact]
        public void BirthdaysAnniversariesAndOtherDatesOfSavedContactsAreTheirDaysEvents()
        {
            var ann = Save("Ann", Date(Day, Day.Year - 30));
            var bob = Save("Bob", null,
                new CNLabeledValue<NSDateComponents>(CNLabelDateTime.Anniversary, Date(Day.AddDays(1), Day.Year - 10)),
                new CNLabeledValue<NSDateComponents>("_$!<Other>!$_", Date(Day.AddDays(2), Day.Year - 5)));
            try
            {
                StartTests.Start(typeof(myCalPRO.iOS.Application));

                var birthday = Assert.IsType<BirthdayEvent>(Assert.Single(Fetch(Day)));
                Assert.Equal("Ann Lee is 30", birthday.Title);
                Assert.Equal("Ann", DI.Resolve<IContactEventRepository>().Person(birthday.Person).Contact.GivenName);
                Assert.Equal("Bob Lee (10)", Assert.Single(Fetch(Day.AddDays(1))).Title);
                Assert.Equal("Bob Lee (5)", Assert.Single(Fetch(Day.AddDays(2))).Title);
            }
            finally
            {
                Delete(ann, bob);
            }
        }

        [Fact]
        public void AContactSavedWhileRunningIsReadAgainAndTheCalendarHearsOfIt()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            Assert.Empty(Fetch(Day));
            var changes = 0;
            MessagingCenter.Subscribe<object>(this, Messages.CalendarChanged, _ => changes++);

            var cy = Save("Cy", Date(Day, Day.Year - 20));
            MainLoop.RunUntilIdle();
            MessagingCenter.Unsubscribe<object>(this, Messages.CalendarChanged);
            try
            {
                Assert.True(changes > 0);
                Assert.Equal("Cy Lee is 20", Assert.Single(Fetch(Day)).Title);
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
            CNContactStore.Authorization = status;
            try
            {
                StartTests.Start(typeof(myCalPRO.iOS.Application));

                Assert.Equal(title, Assert.IsType<UIAlertController>(Dialogue.PresentingVC).Title);
                Assert.Empty(Fetch(Day));
            }
            finally
            {
                CNContactStore.Authorization = CNAuthorizationStatus.Authorized;
                Delete(ann);
            }
        }
    }
}
