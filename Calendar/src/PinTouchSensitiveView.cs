using System;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Container view of a calendar screen that gets the bottom padding added back when printed.
	/// </summary>
	public class PinTouchSensitiveView : UIView
	{
	}

	/// <summary>
	/// Values fixed when the app registers its views.
	/// </summary>
	public static class Registration
	{
		/// <summary>
		/// Height kept free below the calendar, e.g. for the home indicator.
		/// </summary>
		public static nfloat BottomPadding { get; set; }
	}
}
