/*
 * Pastes a stored background onto one day. BaseDayMenu.Show calls Dismiss, which here applies the
 * colour first and then the image, and Show then sends CalendarChanged so the calendars are drawn
 * again.
 */
using System;
using Foundation;
using MobileCoreServices;
using Utils;
using Utils.iOS;
using Utils.XF;
using Xamarin.Forms;

namespace Calendar.Day
{
	public partial class PasteBackgroundMenu : BaseDayMenu
	{
		public PasteBackgroundMenu (UIKit.UIViewController parentController, DateTime date) : base (parentController, date)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dismiss ()
		{
			PasteColor(Date);
			PasteImage(Date);
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void PasteColor (DateTime date)
		{
			// An empty stored colour leaves the day as it is. Otherwise the colour is set in
			// memory and saved to the day's colour file, and the stored value is then cleared.
			if(systemSettings.BackgroundColor.Length == 0) return;
			CustomizationViewModel.Colors[date] = systemSettings.BackgroundColor;

			var path = Common.ColorPath(date);
			new FS().Save(path, systemSettings.BackgroundColor);

			using(var pasteboard = new Pasteboard())
				if(pasteboard.Strings.Length > 2)
					pasteboard.Strings = new[] { "" };

			systemSettings.BackgroundColor = "";
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void PasteImage (DateTime date)
		{
			// With no stored image, the day's background image path is passed to File.SafeRemove;
			// otherwise the stored image becomes the day's image.
			if(systemSettings.BackgroundImage == null)
				new[] { CustomizationViewModel.BackgroundImagePath(date) }.ForEach(
					File.SafeRemove);
			else
			{
				CustomizationViewModel.Image = systemSettings.BackgroundImage;
				CustomizationViewModel.RefreshBackgroundImage(date);
			}
		}
	}
}
