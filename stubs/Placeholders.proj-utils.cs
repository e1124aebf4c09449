// Placeholders of proj-utils for stand-in members that stubs-services owns (StoreKit review request,
// Plugin.InAppBilling product info, CoreGraphics blend mode); the owner's versions replace them.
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
