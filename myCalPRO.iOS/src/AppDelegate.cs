/*
 * Sets up the app's launch hooks on top of BaseAppDelegate and sends home screen shortcut events
 * to QuickActionShortcuts. InstallSettings runs the base settings and then the program's own
 * registrations. It then gives each Enhancements slot the RequestPermission method of an
 * InAppPurchaseGranter, which is built with the DI container and one purchase type. Shortcut taps
 * and each activation are passed on to QuickActionShortcuts.
 */
using allano.iOS.Common;
using InAppPurchase;
using myCalPRO.iOS.InAppPurchases;
using System.Diagnostics;
using Foundation;
using UIKit;
using Utils;

namespace myCalPRO.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to
    // application events from iOS.
    [Register("AppDelegate")]
    public class AppDelegate : BaseAppDelegate
    {
        /// <summary>
        /// The container the purchase service is resolved from when a feature asks for permission.
        /// </summary>
        Autofac.IContainer Service => Utils.Standard.Container.DI.Container;

        /// <summary>
        /// Base hook for the what's-new dialog. The work is done by ChangesDialog.Setup.
        /// </summary>
        protected override void SetupChangesDialog()
        {
            ChangesDialog.Setup();
        }

        protected override void InstallSettings()
        {
            base.InstallSettings();

            // The program's own registrations join the container built at launch.
            Register.Run();

            // Each slot gets its own granter. QUICK_ACTION_SHORTCUTS and REMINDERS both use
            // ReminderInAppPurchase. EXTENDED_VIEWS, DND_PURCHASE, ALARMS_PURCHASE and CALDAV_SYNC
            // all use EnhancedViewsInAppPurchase.
            Enhancements.QUICK_ACTION_SHORTCUTS = new InAppPurchaseGranter(Service, 
                typeof(ReminderInAppPurchase)).RequestPermission;
            Enhancements.REMINDERS = new InAppPurchaseGranter(Service, 
                typeof(ReminderInAppPurchase)).RequestPermission;
            Enhancements.WIDGET_PURCHASE = new InAppPurchaseGranter(Service, 
                typeof(WidgetsInAppPurchase)).RequestPermission;
            Enhancements.EXTENDED_VIEWS = new InAppPurchaseGranter(Service, 
                typeof(EnhancedViewsInAppPurchase)).RequestPermission;
            Enhancements.ADDITIONAL_CALENDARS_PURCHASE = new InAppPurchaseGranter(Service, 
                typeof(AdditionalCalendarsPackInAppPurchase)).RequestPermission;
            Enhancements.EXTRAS_PACK_PURCHASE = new InAppPurchaseGranter(Service, 
                typeof(ExtrasPackInAppPurchase)).RequestPermission;
            Enhancements.DND_PURCHASE = new InAppPurchaseGranter(Service, 
                typeof(EnhancedViewsInAppPurchase)).RequestPermission;
            Enhancements.ALARMS_PURCHASE = new InAppPurchaseGranter(Service, 
                typeof(EnhancedViewsInAppPurchase)).RequestPermission;
            Enhancements.CALDAV_SYNC = new InAppPurchaseGranter(Service, 
                typeof(EnhancedViewsInAppPurchase)).RequestPermission;
        }

        /// <summary>
        /// Runs when a shortcut is tapped while the app is running. Storing the item first matters
        /// because HandleShortcut reads the stored item. The handler reports true even when
        /// HandleShortcut ignores the type.
        /// </summary>
        public override void PerformActionForShortcutItem(UIApplication application, UIApplicationShortcutItem shortcutItem, UIOperationHandler completionHandler)
        {
            QuickActionShortcuts.SetShortcutItem(shortcutItem);

            QuickActionShortcuts.HandleShortcut();

            completionHandler(true);
        }

        /// <summary>
        /// Rebuilds the shortcut list on every activation, so it matches the current permissions
        /// and settings. Exceptions only go to debug output, so activation goes on.
        /// </summary>
        public override void OnActivated(UIApplication app)
        {
            base.OnActivated(app);

            try
            {
                QuickActionShortcuts.SetupShortcuts(app, null);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
    }
}
