// Stands in for Xamarin.Forms.Platform.iOS' FormsApplicationDelegate: LoadApplication makes the
// application current and shows its MainPage as the root controller of a new key window.
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public class FormsApplicationDelegate : UIApplicationDelegate
	{
		protected void LoadApplication(Application application)
		{
			Application.Current = application;
			Window = new UIWindow(UIScreen.MainScreen.Bounds);
			Window.RootViewController = application.MainPage.CreateViewController();
			Window.MakeKeyAndVisible();
		}
	}
}
