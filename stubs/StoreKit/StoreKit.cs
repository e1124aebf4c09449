// Stands in for Xamarin.iOS' StoreKit review request. No review sheet can be shown on this host: the
// request does nothing.
namespace StoreKit
{
	public static class SKStoreReviewController
	{
		public static void RequestReview () { }
	}
}
