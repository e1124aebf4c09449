using System;
using LordeZo;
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

		/// <summary>
		/// Copies the day's colour (none when it has none) and image file (null when none) for a paste.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dismiss ()
		{
			var color = Common.ColorPath (Date);
			Copy.BackgroundColorCopy = System.IO.File.Exists (color) ? Color.FromHex (System.IO.File.ReadAllText (color)).ToRGBA () : null;
			var image = CustomizationViewModel.BackgroundImagePath (Date);
			Copy.BackgroundImageCopy = System.IO.File.Exists (image) ? image : null;
		}
	}
}
