/*
 * Installs a page as the app's main page inside a navigation page coloured from the shared
 * configuration's user colours. It then sets the colour mode and background colour on the native
 * window. The same colours are stored under fixed keys in this helper's own Resources dictionary.
 * The BackgroundColor setter stores a colour for later SetMainPageAsync calls and paints the
 * current root view at once. Exceptions from the steps before the main-thread block are logged and
 * not rethrown; the block itself runs later, outside the try.
 */
using System;
using System.Threading.Tasks;
using LordeZo;
using Utils.XF;
using UIKit;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.XFPageHelper))]

namespace Utils
{
    public class XFPageHelper : IPageHelper
    {
        [iOS.InsertLineNumbers]
        public async Task SetMainPageAsync(Page page, bool largeTitleDisplay = false, bool fullScreen = false)
        {
            try
            {
                // These keys go into this helper's own dictionary, exposed by Resources, not into
                // the application's resources.
                this.Resources["primary"] = Configuration.Shared.UserAccentColour.ToXFColor();
                this.Resources["secondary"] = Configuration.Shared.UserDarkColour.ToXFColor();
                this.Resources["secondaryText"] = Configuration.Shared.UserDarkTextColor.ToXFColor();
                // WithAlpha(1) makes the dark colour fully opaque for backgrounds and the bar,
                // while secondary keeps the configured alpha.
                this.Resources["secondaryBG"] = Configuration.Shared.UserDarkColour.WithAlpha(1).ToXFColor();
                this.Resources["secondaryBGPressed"] = Configuration.Shared.UserDarkColourPressed.WithAlpha(1).ToXFColor();

                var navigationPage = new Xamarin.Forms.NavigationPage(page);
                navigationPage.BarBackgroundColor = Configuration.Shared.UserDarkColour.WithAlpha(1).ToXFColor();
                navigationPage.BarTextColor = Configuration.Shared.UserDarkTextColor.ToXFColor();

                navigationPage.SetValue(Xamarin.Forms.NavigationPage.HasBackButtonProperty, true);
                navigationPage.SetValue(Xamarin.Forms.NavigationPage.TitleIconImageSourceProperty,
                    FileImageSource.FromFile("icon.png"));

                // Large titles need both the request and a system theme that isn't dark; a light
                // or unspecified theme qualifies.
                if ((largeTitleDisplay == true) && (Xamarin.Forms.Application.Current.RequestedTheme != OSAppTheme.Dark))
                {
                    #pragma warning disable CA1416
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetPrefersLargeTitles(navigationPage, true);
                    #pragma warning restore CA1416
                }

                if (fullScreen == true)
                {
                    // The full-screen style is set on the navigation page, which is the page being
                    // installed.
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetModalPresentationStyle(navigationPage.On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                        Xamarin.Forms.PlatformConfiguration.iOSSpecific.UIModalPresentationStyle.FullScreen);
                }

                Xamarin.Forms.Application.Current.MainPage = navigationPage;

                // A 10 ms wait before the window is read, so the main-page change can take effect
                // first.
                await System.Threading.Tasks.Task.Delay(10);

                Device.BeginInvokeOnMainThread(() =>
                {
                    // The first window is taken as the app's window.
                    var window = UIApplication.SharedApplication.Windows[0];

                    var rootController = window.RootViewController;

                    // Light mode gives the light interface style; any other colour mode gives
                    // dark.
                    rootController.OverrideUserInterfaceStyle = Configuration.Shared.ColorMode == LordeZo.Helpers.ColorMode.LightMode ?
                        UIUserInterfaceStyle.Light : UIUserInterfaceStyle.Dark;
                    // _backgroundColor holds the last value given to BackgroundColor, or the
                    // default RGBA if it was never set.
                    rootController.View.BackgroundColor = this._backgroundColor.ToUIColor();

                    window.BackgroundColor = this._backgroundColor.ToUIColor();
                });
            }

            catch (Exception ex)
            {
                Log.Exception(ex, "My Handled Exception");
            }
        }

        public LordeZo.RGBA BackgroundColor
        {
            set
            {
                // The colour is stored so that a later SetMainPageAsync applies it to both the
                // window and the root view.
                this._backgroundColor = value;

                Device.BeginInvokeOnMainThread(() =>
                {
                    var window = UIApplication.SharedApplication.Windows[0];
                    var rootController = window.RootViewController;

                    // Before any main page exists the root controller may be null; the stored
                    // colour is then applied by the next SetMainPageAsync.
                    if (rootController != null)
                    {
                        #pragma warning disable CA1416
                        rootController.View.BackgroundColor = value.ToUIColor();
                        #pragma warning restore CA1416
                    }
                });
            }
        }

        private RGBA _backgroundColor;

        public ResourceDictionary Resources
        {
            get
            {
                return this._resources;
            }
        }
        /// <summary>
        /// Created once per helper; each SetMainPageAsync overwrites the same five keys.
        /// </summary>
        private readonly ResourceDictionary _resources = new ResourceDictionary();
    }
}
