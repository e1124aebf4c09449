/*
 * Runs the program's own service setup after the base delegate's settings. The purchase step is
 * async void, so Run returns at its first await, before the products are registered or restored.
 */
using System;
using System.Runtime.CompilerServices;
using Autofac;
using Foundation;
using Utils;

namespace allano.iOS
{
    public static class Register
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Run()
        {
            RegisterCalendarFeatures();
            RegisterInAppPurchases();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RegisterCalendarFeatures()
        {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        static async void RegisterInAppPurchases()
        {
            var calendarInAppPurchase = new ReminderInAppPurchase();
			var widgetsInAppPurchase = new WidgetsInAppPurchase();

			var purchaseService = ServiceLocator.Instance.Resolve<IInAppPurchaseService>();
			// Both products go to the purchase service in one call before the restore.
			await purchaseService.RegisterPurchase(calendarInAppPurchase, widgetsInAppPurchase);
			// The store's record marks every product bought earlier; each shows its last known price.
			await purchaseService.RestorePurchases();
			// Price checks start only after the restore has completed.
			allano.iOS.Common.IAPPriceMonitor.SetupPriceChecks(purchaseService);
        }
    }
}
