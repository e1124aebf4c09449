using System;
using System.Reflection;
using Allano.XF;
using UIKit;
using Utils.Standard.Container;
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
            program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, new object[] { new string[0] });

            var window = UIApplication.SharedApplication.Delegate.Window;
            var shown = ((IVisualElementRenderer)window.RootViewController).Element;
            Assert.Same(Application.Current.MainPage, shown);
            return (Page)shown;
        }

        [Theory]
        [InlineData(typeof(myCalPRO.iOS.Application))]
        [InlineData(typeof(Test2.Application))]
        public void ProgramStartsOnThePrimaryPage(Type program)
        {
            var navigation = Start(program);

            Assert.IsType<PrimaryPage>(navigation.RootPage);
            Assert.IsType<PrimaryPageModel>(DI.Resolve<IPrimaryPageModel>());
        }
    }
}
