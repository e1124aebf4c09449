using System.Runtime.CompilerServices;
using Utils.Menu;

namespace allano.iOS
{
    /// <summary>
    /// Called from AppDelegate.SetupChangesDialog: the changes shipped in changes.json are shown
    /// once, over the main page, on the first launch of a version that updates an earlier one.
    /// </summary>
    public static class ChangesDialog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Setup()
        {
            AppChangesDialog.ShowOnNewVersion(typeof(ChangesDialog));
        }
    }
}
