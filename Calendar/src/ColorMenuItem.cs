/*
 * A MenuItem subclass that keeps one RGBA color privately.
 */
using Utils;
using LordeZo;
using UIKit;
using static Calendar.Settings;
using static Reminder.ReminderSettings.RepeatDefaultValues;

namespace Calendar
{
	class ColorMenuItem : MenuItem
	{
		RGBA _color;
	}
}
