/*
 * Builds a bare page with splash.png on white under the localized title, and sets it as the main
 * page as soon as the app object is made.
 */
using Xamarin.Forms;
using allano.Translations;

namespace allano.iOS.Common
{
    public class SplashApp : Application
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SplashApp ()
        {
            // CenterAndExpand on both axes keeps the image in the middle whatever the screen size.
            var page = new ContentPage {
                Title = Localization.Title,
                BackgroundColor = Color.White,
                Content = new Image {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Source = ImageSource.FromFile ("splash.png")
                }
            };

            MainPage = page;
        }
    }
}
