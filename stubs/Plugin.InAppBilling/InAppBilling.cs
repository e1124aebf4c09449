// Stands in for the Plugin.InAppBilling package (CrossInAppBilling.Current and its types). Billing
// answers unpaid: the connection opens, nothing is owned and a purchase does not go through. Only a
// test may mark a product as owned, through MarkPurchased, which no project code calls; an owned
// product is then listed and handed back by a purchase, as the store does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
	public enum ItemType
	{
		InAppPurchase
	}

	public enum PurchaseState
	{
		Purchased
	}

	public enum PurchaseError
	{
		PaymentNotAllowed = 6
	}

	public class InAppBillingPurchaseException : Exception
	{
		public InAppBillingPurchaseException (PurchaseError error) : base ("In-app billing error: " + error)
		{
			PurchaseError = error;
		}

		public PurchaseError PurchaseError { get; }
	}

	public class InAppBillingPurchase
	{
		public string ProductId { get; set; }
		public PurchaseState State { get; set; }
		public string PurchaseToken { get; set; }
	}

	public class InAppBillingProduct
	{
		public string ProductId { get; set; }
		public string LocalizedPrice { get; set; }
		public string CurrencyCode { get; set; }
		public long MicrosPrice { get; set; }
	}

	public interface IInAppBilling
	{
		Task<bool> ConnectAsync ();
		Task DisconnectAsync ();
		Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync (ItemType itemType);
		Task<InAppBillingPurchase> PurchaseAsync (string productId, ItemType itemType);
		Task<bool> ConsumePurchaseAsync (string productId, string transactionIdentifier);
		Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync (ItemType itemType, params string [] productIds);
	}

	public class InAppBillingImplementation : IInAppBilling
	{
		readonly Dictionary<string, InAppBillingPurchase> owned = new Dictionary<string, InAppBillingPurchase> ();

		internal void MarkPurchased (string productId)
		{
			lock (owned)
				owned [productId] = new InAppBillingPurchase {
					ProductId = productId,
					State = PurchaseState.Purchased,
					PurchaseToken = Guid.NewGuid ().ToString ()
				};
		}

		public Task<bool> ConnectAsync () => Task.FromResult (true);

		public Task DisconnectAsync () => Task.CompletedTask;

		public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync (ItemType itemType)
		{
			lock (owned)
				return Task.FromResult<IEnumerable<InAppBillingPurchase>> (owned.Values.ToList ());
		}

		// The store does not take payment here: an owned product is handed back as bought, as the
		// store does for a product already owned; any other is refused as not allowed.
		public Task<InAppBillingPurchase> PurchaseAsync (string productId, ItemType itemType)
		{
			lock (owned)
				return owned.TryGetValue (productId, out var purchase) ? Task.FromResult (purchase)
					: Task.FromException<InAppBillingPurchase> (new InAppBillingPurchaseException (PurchaseError.PaymentNotAllowed));
		}

		public Task<bool> ConsumePurchaseAsync (string productId, string transactionIdentifier)
		{
			lock (owned)
				return Task.FromResult (owned.Remove (productId));
		}

		// No store is reachable here, so no product is on offer.
		public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync (ItemType itemType, params string [] productIds)
			=> Task.FromResult (Enumerable.Empty<InAppBillingProduct> ());
	}

	public static class CrossInAppBilling
	{
		static readonly InAppBillingImplementation current = new InAppBillingImplementation ();

		public static IInAppBilling Current => current;

		// For tests only: records the product as bought, as if the store had confirmed it.
		public static void MarkPurchased (string productId) => current.MarkPurchased (productId);
	}
}
