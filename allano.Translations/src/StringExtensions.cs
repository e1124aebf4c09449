/*
 * Keeps the AppResources resource manager in a static field, read once when the class is
 * initialized.
 */
using System.Resources;
using allano.Translations.Resx;

namespace allano.Translations
{
    public static class StringExtensions
    {
        private static ResourceManager _resourceManager = AppResources.ResourceManager;
    }
}
