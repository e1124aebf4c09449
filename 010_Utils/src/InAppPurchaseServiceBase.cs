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

        public virtual void Add(IInAppPurchase purchase)
        {
            _purchases.Add(purchase);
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

        public string GetPrice(string id) => _purchases.FirstOrDefault(_ => _.Id == id)?.LocalizedPrice;
    }
}
