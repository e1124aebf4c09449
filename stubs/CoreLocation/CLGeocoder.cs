// Stands in for Xamarin.iOS' CoreLocation geocoding types (CLGeocoder, CLPlacemark) on a plain
// .NET host. There is no geocoding service here: a lookup ends with no placemarks and an error,
// delivered on the main loop as on the device.
using Foundation;

namespace CoreLocation
{
	public delegate void CLGeocodeCompletionHandler (CLPlacemark [] placemarks, NSError error);

	public class CLPlacemark : NSObject
	{
	}

	public class CLGeocoder : NSObject
	{
		static readonly NSString ErrorDomain = new NSString ("kCLErrorDomain");

		// kCLErrorGeocodeFoundNoResult
		const int GeocodeFoundNoResult = 8;

		public void GeocodeAddress (string addressString, CLGeocodeCompletionHandler completionHandler)
		{
			var error = new NSError (ErrorDomain, GeocodeFoundNoResult);
			MainLoop.Post (() => completionHandler (null, error));
		}
	}
}
