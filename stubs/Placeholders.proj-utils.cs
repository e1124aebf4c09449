// Placeholders of proj-utils for stand-in members that other helpers own: StoreKit review request and
// Plugin.InAppBilling product info (stubs-services), CoreGraphics blend mode (stubs-foundation); the owners' versions replace them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace StoreKit
{
	public static class SKStoreReviewController
	{
		public static void RequestReview() { }
	}
}

namespace Plugin.InAppBilling
{
	public class InAppBillingProduct
	{
		public string ProductId { get; set; }
		public string LocalizedPrice { get; set; }
		public string CurrencyCode { get; set; }
		public long MicrosPrice { get; set; }
	}

	public static class InAppBillingProductInfo
	{
		public static Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(this IInAppBilling billing, ItemType itemType, params string[] productIds)
			=> Task.FromResult(Enumerable.Empty<InAppBillingProduct>());
	}
}

namespace CoreGraphics
{
	public enum CGBlendMode
	{
		Normal,
		SourceIn
	}

	public static class CGContextBlendPlaceholder
	{
		public static void SetBlendMode(this CGContext context, CGBlendMode mode) { }
	}
}
