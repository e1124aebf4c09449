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
using LordeZo.UI;
using CoreGraphics;

namespace Calendar
{
	/// <summary>
	/// A tag menu item that keeps its colour as RGBA.
	/// </summary>
	class CategoryTagMenuItem : MenuItem
	{
		RGBA _color;
	}
}
