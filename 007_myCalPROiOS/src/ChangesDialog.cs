using allano.Translations;
using allano.Translations.Common;
using UIKit;

namespace myCalPRO.iOS
{
    public static class ChangesDialog
    {
        /// <summary>
        /// Setup the changes dialog.
        /// </summary>
        public static void Setup()
        {
        }
    }
}
