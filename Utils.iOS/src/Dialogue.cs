using UIKit;

namespace Utils
{
	/// <summary>
	/// The controller that menus are shown from (the shown page's controller: the key window's root,
	/// past what it presents and into its navigation controller's top page), and the way to close
	/// what it presents.
	/// </summary>
	public static class Dialogue
	{
		public static UIViewController PresentingVC
		{
			get
			{
				var controller = UIApplication.SharedApplication.KeyWindow?.RootViewController;
				while ((controller?.PresentedViewController ?? (controller as UINavigationController)?.TopViewController) is UIViewController shown)
					controller = shown;
				return controller;
			}
		}

		public static void Dismiss()
		{
			PresentingVC?.DismissViewController(true, null);
		}
	}
}
