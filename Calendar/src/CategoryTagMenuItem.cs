/*
 * A MenuItem subclass that holds a single RGBA color in a private field.
 */
using Utils;
using LordeZo;
using UIKit;
using static Calendar.Settings;
using static Reminder.ReminderSettings.RepeatDefaultValues;
using CoreGraphics;

namespace Calendar
{
	class CategoryTagMenuItem : MenuItem
	{
		RGBA _color;
	}
}
