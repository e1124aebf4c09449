/*
 * Tests reminders through the shared EventKit store and the pages of both programs. SaveReminder
 * writes reminders as another app would, and a test then opens the reminder list page, the tasks
 * page or the task editor by invoking the commands their taps would run. Long taps answer action
 * sheets, and TypeTitleAndSave commits the editor. Results are read back from the store by
 * identifier or title, and Remove clears every reminder the test saved before the asserts. Changes
 * to time zone settings are undone in finally, since both .NET and Foundation cache the device's
 * zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Calendar;
using Calendar.Repositories;
using CoreGraphics;
using EventKit;
using Foundation;
using Plugin.InAppBilling;
using Reminders.iOS;
using Reminders.PCL;
using Reminders.XF;
using Reminders.Standard.XF.Pages;
using Reminders.Standard.XF.Pages.TasksByList;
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

        /// <summary>
        /// Blocks on the async fetch and then filters by exact title.
        /// </summary>
        static EKReminder[] Stored(string title) =>
            Store.FetchRemindersAsync(Store.PredicateForReminders(null)).Result.Where(r => r.Title == title).ToArray();

        internal static void Remove(string title)
        {
            // Deletes every stored reminder with the title, committing each removal at once.
            foreach (var reminder in Stored(title))
                Store.RemoveReminder(reminder, true, out _);
        }

        /// <summary>
        /// Rebuilds the due date from its components in the current calendar; for a date-only
        /// reminder this gives the start of that day.
        /// </summary>
        static DateTime Due(EKReminder r) => ((DateTime)NSCalendar.CurrentCalendar.DateFromComponents(r.DueDateComponents)).ToLocalTime();

        // A reminder in the default list, put in the store as the Reminders app would.
        internal static EKReminder SaveReminder(string title, DateTime? due)
        {
            // The reminder is placed in the default list, the same list that Header and the tasks
            // page use.
            var reminder = EKReminder.Create(Store);
            reminder.Calendar = Store.DefaultCalendarForNewReminders;
            reminder.Title = title;
            // Without a due date the reminder has no components at all, which is what the undated
            // cases need.
            if (due.HasValue)
                reminder.DueDateComponents = NSCalendar.CurrentCalendar.Components(NSCalendarUnit.Year | NSCalendarUnit.Month | NSCalendarUnit.Day | NSCalendarUnit.Hour | NSCalendarUnit.Minute, (NSDate)due.Value);
            Store.SaveReminder(reminder, true, out _);
            return reminder;
        }

        // Opens the page of today's reminder lists, as a tap on the list's entry does.
        static ListView ReminderListPage(NavigationPage navigation)
        {
            // Running the list editor on today's consolidated entry for the default list opens the
            // same page a tap would.
            new ConsolidatedReminderListEventEditor().Edit(new ConsolidatedReminderListEvent(Store.DefaultCalendarForNewReminders.CalendarIdentifier) { Date = DateTime.Today });
            // Throws if any other page is current; the page's content is the list of rows.
            return (ListView)Assert.IsType<ViewConsolidatedReminderListEvent>(navigation.CurrentPage).Content;
        }

        /// <summary>
        /// Only the cells the list has built are visible here.
        /// </summary>
        static IEnumerable<Cell> Rows(ListView list) => ((ITemplatedItemsView<Cell>)list).TemplatedItems;

        // The row of the default list, as the page shows it now.
        static Cell Header(ListView list) =>
            Rows(list).Single(c => (c.BindingContext as ReminderListEventModel)?.CalendarId == Store.DefaultCalendarForNewReminders.CalendarIdentifier);

        /// <summary>
        /// Single throws when the title is missing or repeated among the rows.
        /// </summary>
        static Cell Row(ListView list, string title) => Rows(list).Single(c => (c.BindingContext as ReminderEventModel)?.Title == title);

        // Long-taps the row and taps the choice in the action sheet shown over the page.
        static void LongTap(Cell row, string choice)
        {
            ((Utils.EnhancedFrame)((ViewCell)row).View).LongTrigger();
            // The action sheet is the topmost presented controller, so the loop walks the
            // presented chain to its end.
            var sheet = UIApplication.SharedApplication.KeyWindow.RootViewController;
            while (sheet.PresentedViewController != null)
                sheet = sheet.PresentedViewController;
            ((UIAlertController)sheet).Actions.Single(a => a.Title == choice).Tap();
            // Lets the chosen action update the store and the page before the next step.
            MainLoop.RunUntilIdle();
        }

        // Runs the add-task quick action the program offers and returns the page it shows.
        static EditTaskPage AddTaskShortcut(NavigationPage navigation)
        {
            var app = UIApplication.SharedApplication;
            // Takes the shortcut whose type ends in addtask; the handler's result is ignored here.
            app.Delegate.PerformActionForShortcutItem(app, app.ShortcutItems.Single(i => i.Type.EndsWith("addtask")), _ => { });
            MainLoop.RunUntilIdle();
            return Assert.IsType<EditTaskPage>(navigation.CurrentPage);
        }

        // Types the title in the editor's title row and taps Save.
        static void TypeTitleAndSave(EditTaskPage page, string title)
        {
            // The entry is found in section 0, row 0 of the editor's table.
            var entry = ((StackLayout)((ViewCell)((TableView)page.Content).Root[0][0]).View).Children.OfType<Entry>().Single();
            // Setting the text and sending Completed commits it as the keyboard's return key
            // would, before the first toolbar item saves.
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
            // After saving, the program pops back to its root page, so the second shortcut starts
            // from the same place.
            Assert.Same(navigation.RootPage, navigation.CurrentPage);
            TypeTitleAndSave(AddTaskShortcut(navigation), "Buy milk");
            var stored = Stored("Buy milk");
            Remove("Buy milk");

            // Two reminders share the title, so the second save added a reminder rather than
            // changing the first.
            Assert.Equal(2, stored.Length);
            Assert.All(stored, r => Assert.Equal(DateTime.Today, ((DateTime)NSCalendar.CurrentCalendar.DateFromComponents(r.DueDateComponents)).ToLocalTime().Date));
        }

        [Fact]
        public void ProgramAOffersAddTaskOnlyOnceRemindersAreBought()
        {
            const string product = "com.dranora.mycalpro.reminder";
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // No quick action is offered before the purchase.
            Assert.Empty(UIApplication.SharedApplication.ShortcutItems);

            CrossInAppBilling.MarkPurchased(product);
            // A fresh launch is needed so the purchase can add the quick action.
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var page = AddTaskShortcut(navigation);
            // Clears the purchase from the billing double and from the settings before asserting.
            CrossInAppBilling.Current.ConsumePurchaseAsync(product, null);
            InternalSettings.InAppPurchases?.Remove(product);
            DI.Resolve<IAppSettings>().Save();

            Assert.Equal("New Task", page.Title);
        }

        [Fact]
        public void TheReminderListPageDelaysAndCompletesAListsRemindersAndDeletesOne()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));
            // Yesterday at 9:00 counts as overdue; today at 23:00 is due today.
            var overdue = SaveReminder("Pay rent", DateTime.Today.AddDays(-1).AddHours(9));
            var today = SaveReminder("Call mum", DateTime.Today.AddHours(23));
            var undated = SaveReminder("Read book", null);
            var allDay = SaveReminder("Pack bags", null);
            // Date-only components make this reminder all-day.
            allDay.DueDateComponents = new NSDateComponents { Year = DateTime.Today.Year, Month = DateTime.Today.Month, Day = DateTime.Today.Day };
            Store.SaveReminder(allDay, true, out _);
            var gym = SaveReminder("Gym", DateTime.Today.AddDays(2).AddHours(18));
            gym.AddAlarm(EKAlarm.Create(-600));
            // A relative alarm plus a Monday repeat ending after 5 occurrences; the test later
            // checks that completing keeps all of them.
            gym.AddRecurrenceRule(new EKRecurrenceRule(EKRecurrenceFrequency.Weekly, 1, new[] { EKRecurrenceDayOfWeek.FromDay(EKDay.Monday) }, null, null, null, null, null, EKRecurrenceEnd.FromOccurrenceCount(5)));
            Store.SaveReminder(gym, true, out _);
            var list = ReminderListPage(navigation);

            LongTap(Header(list), "Delay due today by a day");
            LongTap(Header(list), "Complete overdue");
            LongTap(Row(list, "Gym"), "Mark As Completed");
            LongTap(Row(list, "Read book"), "Delete reminder");
            var undatedCount = ((ReminderListEventModel)Header(list).BindingContext).Others;
            var shown = Rows(list).Select(c => (c.BindingContext as ReminderEventModel)?.Title).ToList();
            // Re-read by identifier in the order overdue, today, undated, gym, allDay, which gives
            // the indices used below; the deleted reminder reads back as null.
            var stored = new[] { overdue, today, undated, gym, allDay }.Select(r => Store.GetCalendarItem(r.CalendarItemIdentifier) as EKReminder).ToArray();
            Remove("Pay rent");
            Remove("Call mum");
            Remove("Gym");
            Remove("Pack bags");

            Assert.True(stored[0].Completed);
            // Delay moved the reminder due today by one day and kept its time.
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(23), Due(stored[1]));
            // The delayed all-day reminder moved a day and still has no hour.
            Assert.Equal((DateTime.Today.AddDays(1), NSDateComponents.Undefined), (Due(stored[4]), stored[4].DueDateComponents.Hour));
            Assert.Null(stored[2]);
            // A row marked completed keeps its alert and its repeat, with its day and end.
            Assert.True(stored[3].Completed);
            Assert.Single(stored[3].Alarms);
            var repeat = Assert.Single(stored[3].RecurrenceRules);
            Assert.Equal((EKDay.Monday, 5), (Assert.Single(repeat.DaysOfTheWeek).DayOfTheWeek, (int)repeat.RecurrenceEnd.OccurrenceCount));
            Assert.Contains("Call mum", shown);
            // Completed and deleted reminders leave the list, while the delayed one stays.
            Assert.DoesNotContain("Pay rent", shown);
            Assert.DoesNotContain("Read book", shown);
            // The undated count falls to zero once its only reminder is deleted.
            Assert.Equal(0, undatedCount);
        }

        // Opens the default list's tasks with a tap on the list's row of the reminder list page.
        static TasksByListPage TasksPage(NavigationPage navigation)
        {
            ((TapGestureRecognizer)((ViewCell)Header(ReminderListPage(navigation))).View.GestureRecognizers[0]).Command.Execute(null);
            // Lets the tap's navigation finish before the page is checked.
            MainLoop.RunUntilIdle();
            return Assert.IsType<TasksByListPage>(navigation.CurrentPage);
        }

        /// <summary>
        /// The cast throws if a row is bound to anything other than a TaskModel.
        /// </summary>
        static Frame TaskRow(ListView tasks, string title) => (Frame)((ViewCell)Rows(tasks).Single(c => ((TaskModel)c.BindingContext).Title == title)).View;

        // Waits for the task editor to load the task.
        static EditTaskPage Loaded(NavigationPage navigation, string title)
        {
            var page = Assert.IsType<EditTaskPage>(navigation.CurrentPage);
            // Polls the main loop up to 500 times with 20 ms pauses, about 10 seconds, until the
            // page title shows the task has loaded; the page is returned either way.
            for (var i = 0; i < 500 && page.Title != title; i++, Thread.Sleep(20))
                MainLoop.RunUntilIdle();
            return page;
        }

        // The due date page's date or time picker.
        static T DuePicker<T>(NavigationPage navigation) where T : View =>
            ((StackLayout)((ContentView)((Frame)((StackLayout)((ContentPage)navigation.CurrentPage).Content).Children[1]).Content).Content).Children.OfType<T>().Single();

        // Taps the label of a link row (Add Alert, Add) in the editor's section.
        static void TapLink(EditTaskPage page, int section) =>
            ((TapGestureRecognizer)((StackLayout)((ViewCell)((TableView)page.Content).Root[section][0]).View).Children[0].GestureRecognizers[0]).Command.Execute(null);

        [Fact]
        public void ARemindersRowOpensTheTaskEditorWhereTitleDueDateAlertAndWeeklyRepeatAreSaved()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));
            // The reminder starts with a relative alarm and an every-second-week repeat ending
            // after 5, so the editor must keep both while adding its own.
            var reminder = SaveReminder("Dentist", DateTime.Today.AddHours(10));
            reminder.AddAlarm(EKAlarm.Create(-900));
            reminder.AddRecurrenceRule(new EKRecurrenceRule(EKRecurrenceFrequency.Weekly, 2, EKRecurrenceEnd.FromOccurrenceCount(5)));
            Store.SaveReminder(reminder, true, out _);
            var list = ReminderListPage(navigation);

            ((TapGestureRecognizer)((ViewCell)Row(list, "Dentist")).View.GestureRecognizers[0]).Command.Execute(null);
            var page = Loaded(navigation, "Dentist");
            // An alert at eight tomorrow: eight in the evening, then the AM/PM wheel turned to AM.
            TapLink(page, 3);
            var alertPage = (ContentPage)navigation.CurrentPage;
            var spinner = ((StackLayout)alertPage.Content).Children.OfType<Utils.DateSpinnerView>().Single();
            spinner.SetValue(Utils.DateSpinnerView.SelectedDateProperty, DateTime.Today.AddDays(1).AddHours(20));
            MainLoop.RunUntilIdle();
            var wheels = ((Utils.DateSpinnerRenderer)Xamarin.Forms.Platform.iOS.Platform.GetRenderer(spinner)).Control;
            // Selects row 2 of wheel component 0.
            wheels.Model.Selected(wheels, 0, 2);
            ((IMenuItemController)alertPage.ToolbarItems[0]).Activate();
            // A weekly repeat.
            TapLink(page, 4);
            ((IListViewController)((ContentPage)navigation.CurrentPage).Content).NotifyRowTapped((int)Frequency.Weekly, null);
            // Then the due date row opens the due date page, where tomorrow is picked at the same time.
            ((ITableViewController)page.Content).Model.RowSelected(2, 0);
            var picker = DuePicker<DatePicker>(navigation);
            // Only the date changes, so the saved due time stays at 10:00.
            picker.Date = DateTime.Today.AddDays(1);
            navigation.PopAsync();
            TypeTitleAndSave(page, "Dentist at ten");
            var saved = (EKReminder)Store.GetCalendarItem(reminder.CalendarItemIdentifier);
            Remove("Dentist at ten");

            // Saving returns to the list page, which shows the new title.
            Assert.Same(list.Parent, navigation.CurrentPage);
            Assert.Contains("Dentist at ten", Rows(list).Select(c => (c.BindingContext as ReminderEventModel)?.Title));
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(10), Due(saved));
            // The relative alarm has no absolute date and reads as null; the alarm the editor
            // added is absolute, at 8:00 tomorrow.
            Assert.Equal(new DateTime?[] { null, DateTime.Today.AddDays(1).AddHours(8) }, saved.Alarms.Select(a => a.AbsoluteDate == null ? (DateTime?)null : ((DateTime)a.AbsoluteDate).ToLocalTime()));
            // The rule with no end reads as an occurrence count of 0; the original rule stays
            // ahead of the new weekly one.
            Assert.Equal(new[] { (EKRecurrenceFrequency.Weekly, 2, 5), (EKRecurrenceFrequency.Weekly, 1, 0) }, saved.RecurrenceRules.Select(r => (r.Frequency, (int)r.Interval, (int)(r.RecurrenceEnd?.OccurrenceCount ?? 0))));
        }

        [Fact]
        public void TheTaskEditorShowsTheDueTimeInTheDevicesZoneAndKeepsAnUndatedTaskUndatedUntilADateIsPicked()
        {
            // The device's zone, as .NET and the calendars read it.
            var zone = Environment.GetEnvironmentVariable("TZ");
            // Both the environment variable and Foundation's default zone are saved, since .NET
            // and Foundation each keep their own.
            var nsZone = NSTimeZone.DefaultTimeZone;
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            // Clearing the cache makes TimeZoneInfo read TZ again.
            TimeZoneInfo.ClearCachedData();
            NSTimeZone.DefaultTimeZone = NSTimeZone.FromName("America/New_York");
            try
            {
                var navigation = StartTests.Start(typeof(Test2.Application));
                SaveReminder("Dentist", DateTime.Today.AddDays(1).AddHours(10));
                var undated = SaveReminder("Read book", null);
                var list = ReminderListPage(navigation);

                ((TapGestureRecognizer)((ViewCell)Row(list, "Dentist")).View.GestureRecognizers[0]).Command.Execute(null);
                ((ITableViewController)Loaded(navigation, "Dentist").Content).Model.RowSelected(2, 0);
                // The time picker must show 10:00, the due time in the device's zone.
                var time = DuePicker<TimePicker>(navigation).Time;
                navigation.PopAsync();
                // Two pops leave the due date page and then the editor.
                navigation.PopAsync();
                ((TapGestureRecognizer)((ViewCell)Row(list, "Read book")).View.GestureRecognizers[0]).Command.Execute(null);
                TypeTitleAndSave(Loaded(navigation, "Read book"), "Read book");
                // Saving without touching the date must leave the reminder undated.
                var saved = (EKReminder)Store.GetCalendarItem(undated.CalendarItemIdentifier);
                // Then a date picked on its due date page dates it.
                ((TapGestureRecognizer)((ViewCell)Row(list, "Read book")).View.GestureRecognizers[0]).Command.Execute(null);
                var page = Loaded(navigation, "Read book");
                ((ITableViewController)page.Content).Model.RowSelected(2, 0);
                DuePicker<DatePicker>(navigation).Date = DateTime.Today.AddDays(3);
                navigation.PopAsync();
                TypeTitleAndSave(page, "Read book");
                var dated = (EKReminder)Store.GetCalendarItem(undated.CalendarItemIdentifier);
                Remove("Dentist");
                Remove("Read book");

                Assert.Equal(TimeSpan.FromHours(10), time);
                Assert.Null(saved.DueDateComponents);
                // The picked date reaches the store.
                Assert.Equal(DateTime.Today.AddDays(3), Due(dated).Date);
            }
            finally
            {
                // Runs even when an assertion fails, restoring the zones that later tests depend
                // on.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
                NSTimeZone.DefaultTimeZone = nsZone;
            }
        }

        [Fact]
        public void AnAllDayTaskStaysAllDayOnItsDueDatePageOpenedAgainAndWhenSaved()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));
            var day = DateTime.Today.AddDays(2);
            var task = SaveReminder("Holiday", null);
            // Date-only components make the task all-day, two days from now.
            task.DueDateComponents = new NSDateComponents { Year = day.Year, Month = day.Month, Day = day.Day };
            Store.SaveReminder(task, true, out _);
            var list = ReminderListPage(navigation);

            ((TapGestureRecognizer)((ViewCell)Row(list, "Holiday")).View.GestureRecognizers[0]).Command.Execute(null);
            var page = Loaded(navigation, "Holiday");
            // Opens the due date page, reads whether the time picker is visible, and leaves the
            // page again.
            bool TimeShown()
            {
                ((ITableViewController)page.Content).Model.RowSelected(2, 0);
                var shown = DuePicker<TimePicker>(navigation).IsVisible;
                navigation.PopAsync();
                return shown;
            }
            // Called twice to check that reopening the page does not bring the time back.
            var shown = new[] { TimeShown(), TimeShown() };
            TypeTitleAndSave(page, "Holiday");
            var saved = (EKReminder)Store.GetCalendarItem(task.CalendarItemIdentifier);
            Remove("Holiday");

            Assert.Equal(new[] { false, false }, shown);
            // The saved task keeps its day and still has no hour.
            Assert.Equal((day.Day, NSDateComponents.Undefined), ((int)saved.DueDateComponents.Day, saved.DueDateComponents.Hour));
        }

        [Fact]
        public void AListsTasksOpenFromItsRowWhereATickCompletesATaskAndQuickAddAddsOneWhichTheListPageShowsAfter()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));
            var task = SaveReminder("Water plants", DateTime.Today.AddHours(18));
            var page = TasksPage(navigation);
            var tasks = page.Children.OfType<ListView>().Single();
            ((TapGestureRecognizer)((StackLayout)TaskRow(tasks, "Water plants").Content).Children.OfType<Image>().Single().GestureRecognizers[0]).Command.Execute(null);
            // The quick-add entry is found by its name in the page's markup.
            var quickAdd = (Entry)page.FindByName("quickAdd");
            quickAdd.Text = "Buy stamps";
            ((IEntryController)quickAdd).SendCompleted();
            MainLoop.RunUntilIdle();
            // Both are read back before the page is left, while the tasks page is still current.
            var ticked = Stored("Water plants");
            var added = Stored("Buy stamps");
            navigation.PopAsync();
            MainLoop.RunUntilIdle();
            var listed = Rows((ListView)((ContentPage)navigation.CurrentPage).Content).Select(c => (c.BindingContext as ReminderEventModel)?.Title).ToList();
            Remove("Water plants");
            Remove("Buy stamps");

            Assert.True(Assert.Single(ticked).Completed);
            // The quick-add task goes into the same list as the ticked task.
            Assert.Equal(task.Calendar.CalendarIdentifier, Assert.Single(added).Calendar.CalendarIdentifier);
            Assert.False(added[0].Completed);
            // The tasks list updates its items as well as the store.
            Assert.Contains(((IEnumerable<TaskModel>)tasks.ItemsSource), t => t.Title == "Buy stamps");
            // Back on the reminder list page, which shows the changes.
            Assert.Contains("Buy stamps", listed);
            Assert.DoesNotContain("Water plants", listed);
        }

        [Fact]
        public void ACompletedTasksDateAndNotesPickedOnTheirPagesAreSaved()
        {
            var navigation = StartTests.Start(typeof(Test2.Application));
            var task = SaveReminder("Old task", null);
            // The test starts from a completed task with no due date.
            task.Completed = true;
            Store.SaveReminder(task, true, out _);
            var picked = DateTime.Today.AddDays(-2).AddHours(15);

            var tasks = TasksPage(navigation).Children.OfType<ListView>().Single();
            ((TapGestureRecognizer)TaskRow(tasks, "Old task").GestureRecognizers[0]).Command.Execute(null);
            var page = Loaded(navigation, "Old task");
            ((ITableViewController)page.Content).Model.RowSelected(1, 0);
            // For a completed task, section 1 opens the page for the completion date.
            var datePage = Assert.IsType<TaskCompletedDatePage>(navigation.CurrentPage);
            ((StackLayout)datePage.Content).Children.OfType<Utils.DateSpinnerView>().Single().SetValue(Utils.DateSpinnerView.SelectedDateProperty, picked);
            ((IMenuItemController)datePage.ToolbarItems[0]).Activate();
            ((ITableViewController)page.Content).Model.RowSelected(2, 0);
            ((Editor)Assert.IsType<NotesPage>(navigation.CurrentPage).Content).Text = "Receipt kept";
            navigation.PopAsync();
            TypeTitleAndSave(page, "Old task");
            var saved = (EKReminder)Store.GetCalendarItem(task.CalendarItemIdentifier);
            Remove("Old task");

            Assert.True(saved.Completed);
            // The date picked on the spinner is stored as the completion date.
            Assert.Equal(picked, ((DateTime)saved.CompletionDate).ToLocalTime());
            Assert.Equal("Receipt kept", saved.Notes);
        }

        // Where the row draws the default list's entry of today, once it holds the reminder.
        static CGPoint? TodaysEntry(EventCalendarRow row, string title)
        {
            // The row is drawn so that hit-testing by location works.
            MainPageTests.Draw(row);
            // Scans a 4-point grid down to the first 600 points. A point counts only where the row
            // has today's list entry, and that entry's reminders include the title; null means it
            // is not drawn yet.
            return Enumerable.Range(0, 150).SelectMany(y => Enumerable.Range(0, (int)row.Bounds.Width / 4).Select(x => (CGPoint?)new CGPoint(4 * x, 4 * y)))
                .FirstOrDefault(pt => row.GetEventByLocation(pt.Value) is ReminderListEvent e && e.Date == DateTime.Today
                    && ((ReminderEvent[])e.Populate()).Any(r => r.Title == title));
        }

        [Fact]
        public void TheDefaultListShowsInTodaysRowOfTheYearViewAndATapOnItOpensTheListsPage()
        {
            // The reminder is saved before launch, so the first drawing can show it.
            SaveReminder("Post letter", DateTime.Today.AddHours(12));
            var navigation = StartTests.Start(typeof(Test2.Application));
            var row = MainPageTests.Row(MainPageTests.ShownPage(StartTests.ShownYearView(navigation)), DateTime.Today.Month);
            CGPoint? spot = null;
            // Records the found point in spot as part of the wait, once the row is visible.
            MainPageTests.Until(() => !row.Hidden && (spot = TodaysEntry(row, "Post letter")) != null);

            // A long press on it offers the day's menu.
            row.GestureRecognizers.OfType<UILongPressGestureRecognizer>().Single().Fire(spot.Value, UIGestureRecognizerState.Began);
            var menu = MenuTests.All(Dialogue.PresentingVC.View).OfType<UIButton>().Select(b => b.TitleLabel.Text).ToList();
            // A plain tap on the same point opens the list's page instead of a menu.
            row.GestureRecognizers.OfType<UITapGestureRecognizer>().Single().Fire(spot.Value);
            MainLoop.RunUntilIdle();
            var page = Assert.IsType<ViewReminderListEvent>(navigation.CurrentPage);
            Remove("Post letter");

            // The list page is pushed onto the existing navigation page rather than replacing the
            // main page.
            Assert.Same(navigation, Xamarin.Forms.Application.Current.MainPage);
            Assert.Equal(Store.DefaultCalendarForNewReminders.Title, page.Title);
            Assert.Contains("Post letter", Rows((ListView)page.Content).Select(c => (c.BindingContext as ReminderEventModel)?.Title));
            // The long press on a list entry opened the day's menu, not a menu for the entry.
            Assert.Contains("Add Event", menu);
        }
    }
}
