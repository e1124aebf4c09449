using System;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;

namespace Calendar.Day
{
	/// <summary>
	/// Copies a day's background colour or image.
	/// </summary>
	public class CopyBackgroundMenu : BaseDayMenu
	{
		public CopyBackgroundMenu (UIKit.UIViewController parentController, DateTime date) : base (parentController, date)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dismiss ()
		{
		}
	}
}
