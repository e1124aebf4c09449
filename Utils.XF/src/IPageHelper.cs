using System.Threading.Tasks;
using LordeZo;
using Xamarin.Forms;

namespace Utils
{
    /// <summary>
    /// Shows pages: sets the root page, pushes and pops pages and modal pages, sets the background colour.
    /// </summary>
    public interface IPageHelper
    {
        RGBA BackgroundColor { set; }

        /// <summary>
        /// Shows the page over the one shown, on the app's navigation.
        /// </summary>
        void SetPage(Page page) => PushAsync(page);

        Task PushAsync(Page page) => Application.Current.MainPage.Navigation.PushAsync(page);

        Task PopAsync() => Application.Current.MainPage.Navigation.PopAsync();

        Task PushModalAndWaitAsync(Page page, bool animated = true) => Application.Current.MainPage.Navigation.PushModalAsync(page, animated);

        Task PushModalAndWaitAsync(object page, bool animated = true)
        {
            PushModal(page, animated);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows a page over all that is shown: a Forms page modally, a native controller presented over the top-most one.
        /// </summary>
        void PushModal(object page, bool animated)
        {
            if (page is Page formsPage)
            {
                PushModalAndWaitAsync(formsPage, animated);
                return;
            }
            var top = UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController;
            while (top.PresentedViewController != null)
                top = top.PresentedViewController;
            top.PresentViewController((UIKit.UIViewController)page, animated, null);
        }

        T ResolvePageInstance<T>() => ContainerResolver.Resolve<T>();
    }

    /// <summary>
    /// Gives the page helper to code that looks it up when it needs it.
    /// </summary>
    public interface IPageHelperFactory
    {
        IPageHelper Resolve();
    }

    /// <summary>
    /// Hands out the page helper registered in the start-up container.
    /// </summary>
    public class PageHelperFactory : IPageHelperFactory
    {
        public IPageHelper Resolve() => ContainerResolver.Resolve<IPageHelper>();
    }
}
