using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LordeZo.Fluent;
using Allano;
using Allano.Commands;
using Allano.Controls;
using Utils;
using Utils.XF.Commands;
using HomeView = Allano.XF.PrimaryPage;

namespace allano.iOS.Common
{
    /// <summary>
    /// Forms application that hosts the home page and registers pages opened by commands.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// The repository handed to the pages that read and save the app's settings.
        /// </summary>
        Repository Repository { get; } = new Repository ();

        /// <summary>
        /// Sets the styles and registers the command pages. At the first launch (access not yet
        /// requested) the onboarding shows, asking for reminder access too when requestReminders
        /// is set, and opens the main page when done; later launches open the main page at once.
        /// The splash is the delegate's SplashApp, shown before this app is made, so splash adds
        /// nothing here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public App (bool splash = false, bool requestReminders = false)
        {
            SetDefaultStyles ();
            RegisterPages ();
            if (Xamarin.Essentials.Preferences.Get (allano.Resx.Constants.Calendars.RequestedAccess, false)) {
                PushMainPage ();
                return;
            }
            var onboarding = Utils.Container.Resolve<IOnboardingPage> ();
            onboarding.RequestReminders = requestReminders;
            onboarding.OnCompleted = PushMainPage;
            MainPage = (Page)onboarding;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PushMainPage ()
        {
            // Wrapping the home page in a NavigationPage lets the registered command pages be
            // pushed on top of it.
            MainPage = new NavigationPage (Utils.Container.Resolve<HomeView> ().WithFluentBinding ());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetDefaultStyles ()
        {
            LordeZo.XF.Extensions.SetDefaultStyles ();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RegisterPages ()
        {
            // Each command type maps to a page factory, so running the command builds a fresh page
            // each time.
            DeclarativeRegisterHelper
                .RegisterPageNav<ChangeTimeZoneCommand> (x => new TimeZonePickerView (Repository)
                    .WithFluentBinding ())
                .RegisterPageNav<EditTagsCommand> (x => new TagsPickerView (Repository)
                    {
                        OuterPadding = new Thickness(0),
                        FixedWidth = 450,
                        ShowClose = false,
                    }.WithFluentBinding ())
            ;
        }
    }
}
