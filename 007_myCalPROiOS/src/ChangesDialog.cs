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
