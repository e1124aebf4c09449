using allano.Translations.Resx;

namespace Allano.Standard.TranslationSystem
{
    /// <summary>
    /// Looks a text up by its name in the app's resources; a name without an entry reads as
    /// itself.
    /// </summary>
    public class Translation
    {
        public string GetString(string name)
        {
            return AppResources.ResourceManager.GetString(name) ?? name;
        }
    }
}
