using UIKit;

namespace Utils
{
	/// <summary>
	/// The controller that menus are shown from (the key window's root controller unless one is set),
	/// and the way to close what it presents.
	/// </summary>
	public static class Dialogue
	{
		static UIViewController _presentingVC;

		public static UIViewController PresentingVC
		{
			get => _presentingVC ?? UIApplication.SharedApplication.KeyWindow?.RootViewController;
			set => _presentingVC = value;
		}

		public static void Dismiss()
		{
			PresentingVC?.DismissViewController(true, null);
		}
	}
}
