using System;
namespace Calendar.Day
{
	/// <summary>
	/// Pastes the stored background colour and image onto the chosen day when the menu is
	/// dismissed.
	/// </summary>
	public class PasteBackgroundMenu : BaseDayMenu
	{
		protected override void Dismiss()
		{
			PasteColor(Date);
			PasteImage(Date);
		}

		static void PasteColor(DateTime date)
		{
			// An empty stored colour means nothing was copied, so the day and pasteboard stay
			// untouched.
			if(systemSettings.BackgroundColor.Length == 0) return;
			// A colour the day already has in the dictionary is kept; only the file is
			// overwritten.
			if(!CustomizationViewModel.Colors.ContainsKey(date))
				CustomizationViewModel.Colors.Add(date, systemSettings.BackgroundColor);

			var path = Common.ColorPath(date);
			new FS().Save(path, systemSettings.BackgroundColor);

			using(var pasteboard = new Pasteboard())
				if(pasteboard.Strings.Length > 2)
					pasteboard.Strings = new[] { "" };

			systemSettings.BackgroundColor = "";
		}

		static void PasteImage(DateTime date)
		{
			// With no copied image, any image file already saved for that day is removed.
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
