using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;


namespace Utils
{
    /// <summary>
    /// Registry of products, with store operations for buying, restoring and fetching prices.
    /// </summary>
    public interface IInAppPurchaseService
    {
        ReadOnlyCollection<IInAppPurchase> Products { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Add(IInAppPurchase product);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> RestorePurchases();

        /// <summary>
        /// The result tells a failure to connect apart from any other failed purchase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<PurchaseResult> PurchaseProduct(string id);

        /// <summary>
        /// Fills in LocalizedPrice, CurrencyCode and MicrosPrice on the products.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task FetchPrices();

        /// <summary>
        /// Adds a product of the given purchase type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Register(System.Type purchase);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task LoadProductsAsync();

        /// <summary>
        /// Adds the products, then fetches the prices of all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task RegisterPurchase(params IInAppPurchase[] purchases);

        /// <summary>
        /// The localized price of the product, or null when there is no such product.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetPrice(string id);
    }

    public enum PurchaseResult            
    {
        FailedToConnect,
        Failed,
        Succeeded
    }
}
