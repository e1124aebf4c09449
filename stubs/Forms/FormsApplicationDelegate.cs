// Stands in for Xamarin.Forms.Platform.iOS' FormsApplicationDelegate: LoadApplication makes the
// application current and shows its MainPage as the root controller of a new key window.
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public class FormsApplicationDelegate : UIApplicationDelegate
	{
		UIWindow _window;

		public override UIWindow Window
		{
			get => _window;
			set => _window = value;
		}

		protected void LoadApplication(Application application)
		{
			Application.Current = application;
			_window = new UIWindow(UIScreen.MainScreen.Bounds);
			_window.RootViewController = application.MainPage.CreateViewController();
			_window.MakeKeyAndVisible();
		}
	}
}
