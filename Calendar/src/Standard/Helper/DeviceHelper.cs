using UIKit;

namespace Calendar.Standard.Helper
{
	public static class DeviceHelper
	{
		public static bool IsIpad => UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad;
	}

	public static class Device
	{
		/// <summary>
		/// True on screens no wider than 320 points.
		/// </summary>
		public static bool IsSmallDevice => UIScreen.MainScreen.Bounds.Width <= 320;
	}
}
