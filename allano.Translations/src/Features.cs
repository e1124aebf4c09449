using allano.Translations.Resx;

namespace allano.Translations
{
    /// <summary>
    /// Titles of the features offered as quick actions.
    /// </summary>
    public static class Features
    {
        public static string AddCalendarEvent => AppResources.AddEvents;

        public static string AddTask => AppResources.AddTasks;
    }
}
