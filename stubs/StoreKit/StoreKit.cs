// Stands in for Xamarin.iOS' StoreKit payment queue and review request. Billing stand-ins answer unpaid: this host
// cannot make payments.
namespace StoreKit
{
	public class SKPaymentQueue : Foundation.NSObject
	{
		public static bool CanMakePayments => false;
	}

	// No review sheet can be shown on this host: the request does nothing.
	public static class SKStoreReviewController
	{
		public static void RequestReview () { }
	}
}
