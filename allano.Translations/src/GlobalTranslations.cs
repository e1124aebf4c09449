/*
 * Supplies the titles and descriptions of the purchasable packs from the app's resources for the
 * current UI culture.
 */
using allano.Translations.Resx;

namespace allano.Translations
{
    /// <summary>
    /// Titles and descriptions of the purchasable packs, read from the app's resources.
    /// </summary>
    public static class GlobalTranslations
    {
        public static string EnhancedViews => AppResources.EnhancedViews;

        public static string EnhancedViewsDescription => AppResources.EnhancedViewsPack;

        public static string AdditionalCalendars => AppResources.AdditionalCalendarsPack;

        public static string AdditionalCalendarsDescription => AppResources.AdditionalCalendarsPackFeature1;

        /// <summary>
        /// Looked up by name, not by a typed property, so a missing entry yields null instead of a
        /// build error.
        /// </summary>
        public static string ExtrasPack => AppResources.ResourceManager.GetString("ExtrasPack");

        public static string ExtrasPackDescription => AppResources.ResourceManager.GetString("ExtrasPackDescription");
    }
}
