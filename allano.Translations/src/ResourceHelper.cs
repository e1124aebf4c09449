using System.Globalization;
using allano.Translations.Resx;

namespace allano.Translations
{
    public class ResourceHelper
    {
        /// <summary>
        /// Shared by every thread in the process, so setting the culture affects all callers at
        /// once: it is the culture the AppResources properties read in.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            set
            {
                AppResources.Culture = value;
            }
        }
    }
}
