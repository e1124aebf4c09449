/*
 * A MenuItem subclass that adds no members of its own.
 */
using Utils;
using LordeZo;
using UIKit;
using static Calendar.Settings;
using static Reminder.ReminderSettings.RepeatDefaultValues;

namespace Calendar
{
    class DelayMenuItem : MenuItem
    {
    }
}
