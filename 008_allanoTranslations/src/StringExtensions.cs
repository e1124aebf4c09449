using System.Resources;

namespace allano.Translations
{
    public static class StringExtensions
    {
        /// <summary>
        /// Base name must match the embedded resource's namespace and folder path, or lookups fail
        /// at runtime.
        /// </summary>
        private static ResourceManager _resourceManager = new ResourceManager("allano.Translations.Cultures.Labels", typeof(StringExtensions).Assembly);
    }
}
