using System;
using System.Linq;
using Calendar;
using Calendar.Repositories;
using EventKit;
using Foundation;
using Plugin.InAppBilling;
using Reminders.Standard.XF.Pages;
using UIKit;
using Utils;
using Utils.Standard;
using Utils.Standard.Container;
using Utils.Standard.Settings;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class ReminderTests
    {
        static EKEventStore Store => SharedEventStore.Store;

        static EKReminder[] Stored(string title) =>
            Store.FetchRemindersAsync(Store.PredicateForReminders(null)).Result.Where(r => r.Title == title).ToArray();

        static void Remove(string title)
        {
            foreach (var reminder in Stored(title))
                Store.RemoveReminder(reminder, true, out _);
        }

        // Runs the add-task quick action the program offers and returns the page it shows.
        static EditTaskPage AddTaskShortcut(NavigationPage navigation)
        {
            var app = UIApplication.SharedApplication;
            app.Delegate.PerformActionForShortcutItem(app, app.ShortcutItems.Single(i => i.ShortcutType.EndsWith("addtask")), _ => { });
            MainLoop.RunUntilIdle();
            return Assert.IsType<EditTaskPage>(navigation.CurrentPage);
        }

        // Types the title in the editor's title row and taps Save.
        static void TypeTitleAndSave(EditTaskPage page, string title)
        {
            var entry = ((StackLayout)((ViewCell)((TableView)page.Content).Root[0][0]).View).Children.OfType<Entry>().Single();
            entry.Text = title;
            ((IEntryController)entry).SendCompleted();
            ((IMenuItemController)page.ToolbarItems[0]).Activate();
            MainLoop.RunUntilIdle();
        }

        [Fact]
        public void ProgramBsAddTaskQuickActionSavesEachNewTaskAndGoesBack()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));

            TypeTitleAndSave(AddTaskShortcut(navigation), "Buy milk");
            Assert.Same(navigation.RootPage, navigation.CurrentPage);
            TypeTitleAndSave(AddTaskShortcut(navigation), "Buy milk");
            var stored = Stored("Buy milk");
            Remove("Buy milk");

            Assert.Equal(2, stored.Length);
            Assert.All(stored, r => Assert.Equal(DateTime.Today, ((DateTime)NSCalendar.CurrentCalendar.DateFromComponents(r.DueDateComponents)).ToLocalTime().Date));
        }

        [Fact]
        public void ProgramAOffersAddTaskOnlyOnceRemindersAreBought()
        {
            const string product = "com.dranora.mycalpro.reminder";
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            Assert.Empty(UIApplication.SharedApplication.ShortcutItems);

            CrossInAppBilling.MarkPurchased(product);
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var page = AddTaskShortcut(navigation);
            CrossInAppBilling.Current.ConsumePurchaseAsync(product, null);
            InternalSettings.InAppPurchases?.Remove(product);
            DI.Resolve<IAppSettings>().Save();

            Assert.Equal("New Task", page.Title);
        }
    }
}
