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

namespace Calendar
{
    /// <summary>
    /// A menu item class with no members of its own.
    /// </summary>
    class DelayMenuItem : MenuItem
    {
    }
}
