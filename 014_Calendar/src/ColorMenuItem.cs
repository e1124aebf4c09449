using static Calendar.Color;
using Utils;
using LordeZo;
using UIKit;
using static Calendar.Settings;
using static Calendar.TranslationExtension;
using static Calendar.StringValues;
using Calendar.Standard.Services;
using Utils.Formatters;
using static Reminder.ReminderSettings.RepeatDefaultValues;
using Reminder.Standard.Resources;
using LordeZo.UI;

namespace Calendar
{
	/// <summary>
	/// A menu item that keeps its colour as RGBA.
	/// </summary>
	class ColorMenuItem : MenuItem
	{
		RGBA _color;
	}
}
