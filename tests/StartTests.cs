using System;
using System.Reflection;
using Allano.XF;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class StartTests
    {
        /// <summary>
        /// Starts a program as a user who went through its onboarding at an earlier launch, and
        /// returns the page its window shows.
        /// </summary>
        internal static NavigationPage Start(Type program)
        {
            Xamarin.Essentials.Preferences.Set(allano.Resx.Constants.Calendars.RequestedAccess, true);
            return Assert.IsType<NavigationPage>(Run(program));
        }

        /// <summary>
        /// Runs a program's own Main on the stand-ins and returns the page its window shows.
        /// </summary>
        internal static Page Run(Type program)
        {
            // A launch in the same process: the earlier launches' pages and rows no longer show.
            MessagingCenter.Unsubscribe<object>(Allano.Messaging.Service, Calendar.Standard.XF.Setup.Messages.CalendarChanged);
            ((System.Collections.IList)typeof(LordeZo.EventHolderService).GetField("_subscribers", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(LordeZo.EventHolderService.Instance)).Clear();
            program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, new object[] { new string[0] });

            var window = UIApplication.SharedApplication.Delegate.Window;
            var shown = ((IVisualElementRenderer)window.RootViewController).Element;
            Assert.Same(Application.Current.MainPage, shown);
            return (Page)shown;
        }

        /// <summary>
        /// The year view the main page shows in its body.
        /// </summary>
        internal static Calendar.YearView ShownYearView(NavigationPage navigation)
        {
            var body = (Frame)((Grid)((PrimaryPage)navigation.RootPage).Content).Children[1];
            return (Calendar.YearView)((NativeViewWrapper)((ContentView)body.Content).Content).NativeView;
        }

        [Theory]
        [InlineData(typeof(myCalPRO.iOS.Application))]
        [InlineData(typeof(Test2.Application))]
        public void ProgramStartsOnThePrimaryPageShowingTheYearViewOfThisYear(Type program)
        {
            var navigation = Start(program);

            Assert.IsType<PrimaryPage>(navigation.RootPage);
            Assert.Equal(DateTime.Today.Year, ShownYearView(navigation).Date.Year);
        }
    }
}
