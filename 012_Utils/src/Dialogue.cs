using UIKit;

namespace Utils
{
	/// <summary>
	/// The controller that menus are shown from (the key window's root controller), and the way to
	/// close what it presents.
	/// </summary>
	public static class Dialogue
	{
		public static UIViewController PresentingVC => UIApplication.SharedApplication.KeyWindow?.RootViewController;

		public static void Dismiss()
		{
			PresentingVC?.DismissViewController(true, null);
		}
	}
}
