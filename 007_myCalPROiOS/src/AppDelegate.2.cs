using Autofac;
using allano.iOS.Common;
using Allano.Iabs;
using Foundation;
using UIKit;

namespace myCalPRO.iOS
{
	// The UIApplicationDelegate for the application. This class is responsible for launching the
	// User Interface of the application, as well as listening (and optionally responding) to
	// application events from iOS.
	[Register("AppDelegate")]
	public class AppDelegate : BaseAppDelegate
	{
		#region Overrides

		/// <summary>
		/// Left empty so the changes dialog is never shown.
		/// </summary>
		protected override void SetupChangesDialog()
		{
			// nothing
		}

		protected override void InstallSettings()
		{
			// nothing
		}

        public override void PerformActionForShortcutItem(UIApplication application, UIApplicationShortcutItem shortcutItem, UIOperationHandler completionHandler)
        {
            var navigationService = XFSettings.Container.Resolve<INavigationService>();

            // The flag is true only when the shortcut's UserInfo holds the add-note key; any other
            // quick action starts navigation with false.
            navigationService.InitNavigation(shortcutItem.UserInfo.ContainsKey(new NSString(QuickActionService.KEY_ADD_NOTE)));

            // Navigation is set up before the base call, so the base handling of the shortcut runs
            // against an initialized navigation service.
            base.PerformActionForShortcutItem(application, shortcutItem, completionHandler);
        }

        public override void OnActivated(UIApplication app)
        {
            base.OnActivated(app);
        }
        #endregion
    }
}
