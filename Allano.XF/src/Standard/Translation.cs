using allano.Translations.Resx;

namespace Allano.Standard.TranslationSystem
{
    /// <summary>
    /// The app's texts looked up by name (AppLib.Translation); a name without an entry reads as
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
