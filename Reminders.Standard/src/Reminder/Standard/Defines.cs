namespace Reminder.Standard
{
    /// <summary>
    /// Keys the reminder code stores on native reminders.
    /// </summary>
    public static class Defines
    {
        /// <summary>
        /// Key of the url that carries a reminder's display order.
        /// </summary>
        public const string DisplayOrderUrl = "DisplayOrderUrl";
    }
}
