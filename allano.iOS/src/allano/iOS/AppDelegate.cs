using LordeZo;
using allano.iOS.Common;
using Foundation;
using System.Runtime.CompilerServices;
using UIKit;

namespace allano.iOS
{
    /// <summary>
    /// The Objective-C name must match the delegate expected by the app's launch.
    /// </summary>
    [Foundation.Register("AppDelegate")]
    public class AppDelegate : BaseAppDelegate
    {
        /// <summary>
        /// The program's own registrations join the container built at launch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InstallSettings()
        {
            base.InstallSettings();

            Register.Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetupChangesDialog()
        {
            ChangesDialog.Setup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PerformActionForShortcutItem(UIApplication application, UIApplicationShortcutItem shortcutItem, UIOperationHandler completionHandler)
        {
            // Stores the item, or handles it immediately when the app is already initialized;
            // success is reported to iOS.
            QuickActionShortcuts.SetShortcutItem(shortcutItem);

            completionHandler(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnActivated(UIApplication app)
        {
            // The shortcuts are offered again each time the app becomes active.
            QuickActionShortcuts.SetupShortcuts(app, null);

            // Runs any item left waiting from launch; with nothing stored it only clears the
            // field.
            QuickActionShortcuts.HandleShortcut();
        }
    }
}
