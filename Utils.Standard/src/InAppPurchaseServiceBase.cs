using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Utils
{
    /// <summary>
    /// The abstract base for purchase services. The store-specific restore, purchase and price
    /// fetch are left to subclasses.
    /// </summary>
    public abstract class InAppPurchaseServiceBase : IInAppPurchaseService
    {
        private List<IInAppPurchase> _purchases = new List<IInAppPurchase>();
        public ReadOnlyCollection<IInAppPurchase> Products => _purchases.AsReadOnly();

        /// <summary>
        /// A product an earlier launch kept as bought in the settings reads as bought at once.
        /// </summary>
        public virtual void Add(IInAppPurchase purchase)
        {
            purchase.Purchased |= InternalSettings.InAppPurchases?.ContainsKey(purchase.Id) == true;
            _purchases.Add(purchase);
        }

        /// <summary>
        /// Marks the product of the id bought and keeps it in the settings (id and purchase token),
        /// so the next launch knows it; an id no product of this app has is passed over.
        /// </summary>
        protected bool MarkPurchased(string id, string token)
        {
            var product = _purchases.FirstOrDefault(_ => _.Id == id);
            if (product == null)
                return false;
            product.Purchased = true;
            (InternalSettings.InAppPurchases ??= new Dictionary<string, string>())[id] = token;
            Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
            return true;
        }

        /// <summary>
        /// The result reports whether the restore succeeded. Each subclass decides what counts as
        /// success.
        /// </summary>
        public abstract Task<bool> RestorePurchases();

        public abstract Task<PurchaseResult> PurchaseProduct(string id);

        public abstract Task FetchPrices();

        public void Register(Type purchase) => Add((IInAppPurchase)Activator.CreateInstance(purchase));

        public Task LoadProductsAsync() => FetchPrices();

        public Task RegisterPurchase(params IInAppPurchase[] purchases)
        {
            foreach (var purchase in purchases)
                Add(purchase);
            return FetchPrices();
        }

        /// <summary>
        /// The last price the store gave for the product, kept in the settings across launches.
        /// </summary>
        public string GetPrice(string id) => InternalSettings.IAPPrices?.FirstOrDefault(_ => _.Id == id)?.CurrentLocalPrice;
    }
}
