using allano.Translations.Resx;

namespace allano.Translations
{
    /// <summary>
    /// Strings shown by the shared start-up screens.
    /// </summary>
    public static class Localization
    {
        public static string Title => AppResources.Title;
    }
}
