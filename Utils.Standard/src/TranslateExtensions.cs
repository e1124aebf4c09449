using allano.Translations.Resx;

namespace Utils
{
    /// <summary>
    /// Looks a text key up in the app's translations; a key without an entry reads as itself.
    /// </summary>
    public static class TranslateExtensions
    {
        public static string Translate(this string key, string table = null)
        {
            return AppResources.ResourceManager.GetString(key) ?? key;
        }
    }
}
