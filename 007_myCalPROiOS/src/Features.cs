using allano.Translations.Resx;

namespace myCalPRO
{
    /// <summary>
    /// The program's features: titles of the quick actions and the feature types registered with
    /// the calendar service.
    /// </summary>
    public static class Features
    {
        public static string AddCalendarEvent => AppResources.AddEvents;

        public static string AddTask => AppResources.AddTasks;

        /// <summary>
        /// Calendar groups.
        /// </summary>
        public class GroupFeature
        {
        }
    }
}
