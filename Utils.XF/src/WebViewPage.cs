/*
 * Builds a page titled with the given text whose body is a web view loading the given address,
 * stretched to fill the height.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Utils
{
    public class WebViewPage : DefaultContentPage
    {
        #region				** Constructors **

        public WebViewPage(string title, string url)
        {
            Title = title;

            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new WebView
                    {
                        // The string converts implicitly to a URL web view source, so url must be
                        // an address the web view can load.
                        Source = url,
                        VerticalOptions = LayoutOptions.FillAndExpand
                    }
                }
            };

        }

        #endregion
    }

}
