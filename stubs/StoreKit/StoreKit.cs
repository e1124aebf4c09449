// Stands in for Xamarin.iOS' StoreKit review request. No review sheet can be shown on this host: the
// request is only counted.
namespace StoreKit
{
	public static class SKStoreReviewController
	{
		/// <summary>
		/// For tests: how many reviews were asked for.
		/// </summary>
		public static int ReviewsRequested { get; private set; }

		public static void RequestReview () { ReviewsRequested++; }
	}
}
