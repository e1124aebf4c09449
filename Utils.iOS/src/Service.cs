using System;
using Calendar.CalendarService;

namespace Utils
{
    /// <summary>
    /// The service locator of the programs: resolves from the one container built at start-up.
    /// </summary>
    public static class Service
    {
        public static T Resolve<T>() => Utils.Standard.Container.DI.Resolve<T>();

        public static CalendarFeatures Calendar { get; } = new CalendarFeatures();

        /// <summary>
        /// Offers the purchase; completed runs only once the store reports it bought.
        /// </summary>
        public static async void PromptForPermission(IInAppPurchase purchase, Action completed)
        {
            if (await Resolve<IInAppPurchaseService>().PurchaseProduct(purchase.Id) == PurchaseResult.Succeeded)
                completed();
        }
    }
}
