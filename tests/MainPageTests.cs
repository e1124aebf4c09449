/*
 * Tests cover the main page's year view, and the class holds helpers other test classes use. Save
 * puts one-hour events in the shared store, and Until pumps the main loop until a condition holds.
 * ShownPage and Row find the visible year page and a month's row, and Button finds a toolbar
 * button. Draw renders a view into an image context and returns the operations that context
 * recorded. Drawn and Found then read back which events a finger would hit where the row drew
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Calendar;
using Calendar.Repositories;
using CoreGraphics;
using EventKit;
using EventKitUI;
using Foundation;
using LordeZo;
using LordeZo.Helpers;
using UIKit;
using Utils.Standard.Container;
using Utils.XF;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// The same shared store the app reads, so events saved here reach the year view.
        /// </summary>
        static EKEventStore Store => SharedEventStore.Store;

        /// <summary>
        /// One-hour event at start, returned so the caller can remove it.
        /// </summary>
        internal static EKEvent Save(string title, DateTime start)
        {
            var ev = EKEvent.FromStore(Store);
            ev.Calendar = Store.DefaultCalendarForNewEvents;
            ev.Title = title;
            ev.StartDate = (NSDate)start;
            ev.EndDate = (NSDate)start.AddHours(1);
            Store.SaveEvent(ev, EKSpan.ThisEvent, true, out _);
            return ev;
        }

        // Events are read off the main thread and handed over on it: runs the main loop until the
        // condition holds.
        internal static void Until(Func<bool> done)
        {
            // Up to 500 rounds with a 10 ms sleep, about five seconds plus loop time; the final
            // assertion fails if the condition still does not hold.
            for (var i = 0; i < 500 && !done(); i++)
            {
                MainLoop.RunUntilIdle();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// The collection view's current item is the visible year page; Single throws unless there
        /// is exactly one such view.
        /// </summary>
        internal static YearBody ShownPage(YearView view) =>
            (YearBody)view.Subviews.OfType<AnimatableCollectionView>().Single().CurrentItem;

        /// <summary>
        /// The row whose From date falls in the month; Single throws unless exactly one does.
        /// </summary>
        internal static EventCalendarRow Row(YearBody page, int month) =>
            page.Subviews.OfType<EventCalendarRow>().Single(r => r.From.Month == month);

        // The view draws itself into an image, as the screen would show it: what it drew there.
        internal static List<(CGRect Rect, CGColor Color, nfloat Alpha, string Text)> Draw(UIView view)
        {
            // Scale 1, so recorded rectangles are in the view's points.
            UIGraphics.BeginImageContextWithOptions(view.Bounds.Size, false, 1);
            // The context's recorded list is taken before drawing, so the Draw call fills it.
            var drawn = UIGraphics.GetCurrentContext().Drawn;
            view.Draw(view.Bounds);
            UIGraphics.EndImageContext();
            return drawn;
        }

        // The events a finger finds where the row drew them; a hidden row shows none.
        internal static IEnumerable<string> Drawn(EventCalendarRow row, DateTime? day = null)
        {
            // A hidden row draws nothing and yields no titles.
            if (row.Hidden)
                return new string[0];
            Draw(row);
            return Found(row, day);
        }

        // The events a finger finds inside the row, in the day's column when one is given: the
        // row's days lie side by side across it.
        internal static IEnumerable<string> Found(EventCalendarRow row, DateTime? day = null)
        {
            // Column width is the row width over its day count; a row 310 wide with 31 days has
            // columns of 10, so day 4 spans x from 30 up to 40.
            var column = (double)row.Bounds.Width / row.DateSet.Length;
            var left = day == null ? 0 : column * (day.Value.Day - 1);
            var right = day == null ? (double)row.Bounds.Width : left + column;
            // Probes every point across and every second point down; an event is hit at many
            // points and its title repeats, which is why callers use Distinct.
            for (var x = left; x < right; x += 1)
                for (var y = 0; y < row.Bounds.Height; y += 2)
                    if (row.GetEventByLocation(new CGPoint(x, y)) is IEvent ev)
                        yield return ev.Title;
        }

        /// <summary>
        /// Index into the inner grid of the root page's content: 0 is the plus button and 2 the
        /// today button.
        /// </summary>
        internal static ImageButton Button(NavigationPage navigation, int index) =>
            (ImageButton)((Grid)((Grid)((ContentPage)navigation.RootPage).Content).Children[0]).Children[index];

        [Fact]
        public void TheYearViewDrawsTheStoredEventsInTheColumnsOfTheirDatesInTheRowsOfTheirMonths()
        {
            var year = DateTime.Today.Year;
            var dentist = Save("Dentist", new DateTime(year, 3, 10, 9, 0, 0));
            var holiday = Save("Holiday", new DateTime(year, 3, 11));
            // Made all-day and saved again.
            holiday.AllDay = true;
            Store.SaveEvent(holiday, EKSpan.ThisEvent, true, out _);
            var party = Save("Party", new DateTime(year, 7, 4, 18, 0, 0));
            var page = ShownPage(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application))));

            Draw(page);
            // Waits for the later-loaded events to be drawn in March and July before checking
            // single columns.
            Until(() => Drawn(Row(page, 3)).Contains("Holiday") && Drawn(Row(page, 7)).Contains("Party"));
            // Only the dentist is hit in the 10th's column, so the all-day holiday does not spill
            // into it.
            Assert.Equal(new[] { "Dentist" }, Drawn(Row(page, 3), new DateTime(year, 3, 10)).Distinct());
            Assert.Equal(new[] { "Holiday" }, Drawn(Row(page, 3), new DateTime(year, 3, 11)).Distinct());
            Assert.Equal(new[] { "Party" }, Drawn(Row(page, 7), new DateTime(year, 7, 4)).Distinct());
            // The months lie one below the other inside the page.
            var rows = page.Subviews.OfType<EventCalendarRow>().OrderBy(r => r.From).ToArray();
            // Each month row ends at or above the next one's top, and the last ends inside the
            // page.
            Assert.All(rows.Zip(rows.Skip(1)), p => Assert.True(p.First.Frame.Bottom <= p.Second.Frame.Top));
            Assert.True(rows.Last().Frame.Bottom <= page.Bounds.Height);
            // Events removed and the loop pumped so later tests do not see them.
            foreach (var ev in new[] { dentist, holiday, party })
                Store.RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
            MainLoop.RunUntilIdle();
        }

        [Fact]
        public void TheYearPageFillsTheDaysGivenAColourWeekendsTooAndDrawsADayWithAPicture()
        {
            // Days given a colour or a picture at an earlier launch: a month's 1st and 2nd, weekdays,
            // its first weekend after them and a picture on its 6th.
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // The first month whose 1st is Monday to Thursday, so its 1st and 2nd are weekdays.
            var first = Enumerable.Range(1, 12).Select(m => new DateTime(DateTime.Today.Year, m, 1))
                .First(d => d.DayOfWeek >= DayOfWeek.Monday && d.DayOfWeek <= DayOfWeek.Thursday);
            // The first Saturday from the 3rd to the 9th; its Sunday follows.
            var saturday = Enumerable.Range(2, 7).Select(i => first.AddDays(i)).First(d => d.DayOfWeek == DayOfWeek.Saturday);
            // Colour files for the 1st, 2nd, Saturday and Sunday, plus a background image path for
            // the 6th (the 1st plus five days).
            var files = new[] { first, first.AddDays(1), saturday, saturday.AddDays(1) }.Select(Calendar.Day.Common.ColorPath)
                .Append(Calendar.Day.CustomizationViewModel.BackgroundImagePath(first.AddDays(5))).ToArray();
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "#FF0000");
            }
            try
            {
                var page = ShownPage(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application))));
                Until(() => page.Subviews.OfType<EventCalendarRow>().Count() == 12);

                // Fills are the untexted draws at alpha 0.25.
                var fills = Draw(page).Where(d => d.Text == null && (double)d.Alpha == 0.25).Select(d => d.Rect).ToArray();
                // The month's 1st and 2nd are filled side by side, ahead of its dates; then each
                // coloured date, the weekend's too.
                Assert.Equal(fills[0].X + Row(page, first.Month).ColWidths[1], fills[1].X, 3);
                // Two fills ahead of the dates plus four dated ones make 6; the picture is not a
                // fill.
                Assert.Equal(6, fills.Length);
            }
            finally
            {
                // Files deleted even on failure, so later launches see no colours.
                foreach (var file in files)
                    File.Delete(file);
            }
        }

        [Fact]
        public void TheYearPageShowsItsTitleLinesAndEveryDay()
        {
            var page = ShownPage(StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application))));
            // All twelve month rows must exist before drawing.
            Until(() => page.Subviews.OfType<EventCalendarRow>().Count() == 12);

            var drawn = Draw(page);
            // Tells whether any later untexted draw, which paints over earlier ones, contains the
            // point.
            bool Covered(int index, CGPoint point) => drawn.Skip(index + 1).Any(d => d.Text == null && d.Rect.Contains(point));
            var title = drawn.FindIndex(d => d.Text == "Gregorian");
            // The "Gregorian" title's centre is not painted over.
            Assert.False(Covered(title, new CGPoint(drawn[title].Rect.GetMidX(), drawn[title].Rect.GetMidY())));
            // The lines under the day rows, each 1 point high across the page, seen in the first
            // month's column, right of the title.
            var lines = Enumerable.Range(0, drawn.Count).Where(i => drawn[i].Text == null && (double)drawn[i].Rect.Height == 1).ToArray();
            Assert.NotEmpty(lines);
            // Each line is checked two points right of the title.
            Assert.All(lines, i => Assert.False(Covered(i, new CGPoint(drawn[title].Rect.Right + 2, drawn[i].Rect.GetMidY()))));
            // Each day is written in its cell, the 31st of the seven long months too.
            Assert.Equal(7, drawn.Count(d => d.Text?.EndsWith("-31") == true));
        }

        [Fact]
        public void TurnedSidewaysAPhoneLaysOutTheYearPagesTwelveMonthsOneBelowAnother()
        {
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var view = StartTests.ShownYearView(navigation);

            // Lays out at 812 by 375 points, a phone on its side.
            navigation.Layout(new Rectangle(0, 0, 812, 375));
            MainLoop.RunUntilIdle();
            var rows = ShownPage(view).Subviews.OfType<EventCalendarRow>().OrderBy(r => r.From).ToArray();
            Assert.Equal(812, (double)view.Frame.Width);
            Assert.Equal(12, rows.Length);
            // Each row is as high as its widest column, and the rows touch one another.
            Assert.All(rows, r => Assert.Equal(r.ColWidths.Values.Max(), (double)r.Frame.Height, 3));
            Assert.All(rows.Zip(rows.Skip(1)), p => Assert.Equal((double)p.First.Frame.Bottom, (double)p.Second.Frame.Top, 3));
        }

        [Fact]
        public void AnEventSavedAfterTheStartShowsOnceTheCalendarHasChanged()
        {
            var view = StartTests.ShownYearView(StartTests.Start(typeof(myCalPRO.iOS.Application)));
            var month = DateTime.Today.Month;
            // Rows are complete before the event is saved, so the event can only arrive through
            // the change notification.
            Until(() => ShownPage(view).Subviews.OfType<EventCalendarRow>().Count() == 12);

            var ev = Save("Haircut", DateTime.Today.AddHours(11));
            Until(() => Drawn(Row(ShownPage(view), month)).Contains("Haircut"));

            Store.RemoveEvent(ev, EKSpan.ThisEvent, true, out _);
            // Removing it must clear it again the same way.
            Until(() => !Drawn(Row(ShownPage(view), month)).Contains("Haircut"));
        }

        [Fact]
        public void SwipingShowsTheNextYearAndTheCalendarButtonBringsBackToday()
        {
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var scroll = StartTests.ShownYearView(navigation).Subviews.OfType<AnimatableCollectionView>().Single().ScrollView;

            // Swipes forward one page, to the next year.
            scroll.Swipe(new CGPoint(2 * scroll.Frame.Width, 0));
            Assert.Equal(DateTime.Today.Year + 1, ShownPage(StartTests.ShownYearView(navigation)).Date.Year);

            ((IButtonController)Button(navigation, 2)).SendClicked();
            // The today button returns the pager to this year once the loop has run.
            MainLoop.RunUntilIdle();
            Assert.Equal(DateTime.Today.Year, ShownPage(StartTests.ShownYearView(navigation)).Date.Year);
        }

        [Fact]
        public void ThePlusButtonOpensTheEventEditorForToday()
        {
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var plus = Button(navigation, 0);
            // The first toolbar button is the plus image.
            Assert.Equal("plus.png", ((FileImageSource)plus.Source).File);

            ((IButtonController)plus).SendClicked();
            // The plus click presents the event editor over the root controller.
            var editor = (EKEventEditViewController)UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController;
            Assert.Equal(DateTime.Today, ((DateTime)editor.Event.StartDate).ToLocalTime().Date);
            // Cancelled so no event is stored and no editor stays presented for later tests.
            editor.Cancel();
            MainLoop.RunUntilIdle();
        }

        [Fact]
        public void TheToolbarTakesTheDarkColourInDarkMode()
        {
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var helper = DI.Resolve<IColorModeHelper>();
            var was = helper.ColorMode;
            try
            {
                helper.ColorMode = ColorMode.DarkMode;
                // The toolbar's button at index 5 takes the dark colour while dark mode is set;
                // finally puts the earlier mode back.
                Assert.Equal(Configuration.Shared.UserDarkColour.ToXFColor(), Button(navigation, 5).BackgroundColor);
            }
            finally
            {
                helper.ColorMode = was;
            }
        }
    }
}
