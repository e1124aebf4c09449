using Utils;
using LordeZo;

namespace Reminder.Standard
{
    /// <summary>
    /// Text helpers for the reminder side.
    /// </summary>
    public static class ReminderHelper
    {
        /// <summary>
        /// The translated text for a resource key.
        /// </summary>
        public static string Localize(string key)
        {
            return key.Translate();
        }
    }
}
