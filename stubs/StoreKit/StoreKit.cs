// Stands in for Xamarin.iOS' StoreKit payment queue. Billing stand-ins answer unpaid: this host
// cannot make payments.
namespace StoreKit
{
	public class SKPaymentQueue : Foundation.NSObject
	{
		public static bool CanMakePayments => false;
	}
}
