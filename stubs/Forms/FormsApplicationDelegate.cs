// Stands in for Xamarin.Forms.Platform.iOS' FormsApplicationDelegate: LoadApplication makes the
// application current and shows its MainPage as the root controller of a new key window; a later
// MainPage replaces the root controller, and modal pages are presented over it.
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
			application.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(Application.MainPage))
					Window.RootViewController = application.MainPage.CreateViewController();
			};
			application.ModalPushed += (sender, e) =>
			{
				var top = Window.RootViewController;
				while (top.PresentedViewController != null)
					top = top.PresentedViewController;
				top.PresentViewController(e.Modal.CreateViewController(), false, null);
			};
			application.ModalPopped += (sender, e) => Platform.GetRenderer(e.Modal)?.ViewController.DismissViewController(false, null);
			Window.MakeKeyAndVisible();
		}
	}
}
