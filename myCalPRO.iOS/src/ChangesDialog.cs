using UIKit;
using Utils.Menu;

namespace myCalPRO.iOS
{
    public static class ChangesDialog
    {
        /// <summary>
        /// Setup the changes dialog: the changes shipped in changes.json are shown once, over the
        /// main page, on the first launch of a version that updates an earlier one.
        /// </summary>
        public static void Setup()
        {
            AppChangesDialog.ShowOnNewVersion(typeof(ChangesDialog));
        }
    }
}
