using System.Globalization;

namespace allano.Translations
{
    public class ResourceHelper
    {
        /// <summary>
        /// Shared by every thread in the process, so setting the culture affects all callers at
        /// once.
        /// </summary>
        private static CultureInfo _currentCulture;

        public static CultureInfo CurrentCulture
        {
            set
            {
                _currentCulture = value;
            }
        }
    }
}
