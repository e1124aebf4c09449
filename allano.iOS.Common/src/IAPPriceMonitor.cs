/*
 * Fills in each product's LocalizedPrice from the service's GetPrice, posting that assignment to
 * the main thread when called off it and assigning it directly otherwise.
 */
#region Using Directives

using Utils;
using Xamarin.Forms;

#endregion

namespace allano.iOS.Common {
	public static class IAPPriceMonitor {
		public static void SetupPriceChecks( IInAppPurchaseService service ) {
			foreach ( var product in service.Products ) {
				if ( Device.IsInvokeRequired ) {
					Device.BeginInvokeOnMainThread( () => { product.LocalizedPrice = service.GetPrice( product.Id ); } );
					continue;
				}

				product.LocalizedPrice = service.GetPrice( product.Id );
			}
		}
	}
}
