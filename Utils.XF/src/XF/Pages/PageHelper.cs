using System.Threading.Tasks;
using Utils.Standard.Container;
using Xamarin.Forms;

namespace Utils.XF.Pages
{
	/// <summary>
	/// Finds pages in the start-up container and shows or closes them.
	/// </summary>
	public static class PageHelper
	{
		/// <summary>
		/// The page registered for T; name says which use the page is for and does not change the pick.
		/// </summary>
		public static T ResolvePage<T>(string name = null) => DI.Resolve<T>();

		/// <summary>
		/// Shows the page on the app's navigation, over the page shown; popping it goes back.
		/// </summary>
		public static Task PresentPage(this object presenter, object page) => Application.Current.MainPage.Navigation.PushAsync((Page)page);

		/// <summary>
		/// Takes the page off its navigation stack.
		/// </summary>
		public static Task PopPage(this Page page) => page.Navigation.PopAsync();
	}
}
