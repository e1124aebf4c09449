/*
 * Adds the program's own registrations to the container built at launch. It registers the group
 * calendar feature and a further set of dependencies. It then registers five purchase types with
 * the purchase service, loads their products, restores earlier purchases and starts price checks.
 * RegisterInAppPurchases is async void, so Run returns at its first await and the later steps
 * finish on their own.
 */
using Autofac;
using Calendar.CalendarService;
using Foundation;
using myCalPRO.iOS.InAppPurchases;
using System;
using Utils;

using Utils.Standard;
using Reminders.iOS.InAppPurchase;
using Calendar.InAppPurchases;

namespace myCalPRO.iOS
{
    public static class Register
    {
        public static void Run()
        {
            RegisterCalendarFeatures();
            RegisterInAppPurchases();
        }

        private static void RegisterCalendarFeatures()
        {
            Service.Calendar.RegisterFeature<Features.GroupFeature>();

            // Company specific code.
            new LordeZo.iOS.Dependancies.Company().Register();
        }

        private static async void RegisterInAppPurchases()
        {
            var purchaseService = Service.Resolve<IInAppPurchaseService>();

            // Register in-app purchases.
            purchaseService.Register(typeof(WidgetsInAppPurchase));
            // Every type is registered before LoadProductsAsync, so loading covers all five
            // products.
            purchaseService.Register(typeof(ReminderInAppPurchase));

            purchaseService.Register(typeof(AdditionalCalendarsPackInAppPurchase));
            purchaseService.Register(typeof(ExtrasPackInAppPurchase));
            purchaseService.Register(typeof(EnhancedViewsInAppPurchase));
            await purchaseService.LoadProductsAsync();
            // The store's record marks every product bought earlier; each shows its last known price.
            await purchaseService.RestorePurchases();
            // Price checks start only after the products are loaded and the earlier purchases are
            // restored.
            allano.iOS.Common.IAPPriceMonitor.SetupPriceChecks(purchaseService);
        }
    }
}
