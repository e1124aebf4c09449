// Stands in for Xamarin.iOS' CoreLocation: locations with their coordinates, placemarks and the
// geocoder. This host reaches no geocoding service, so every address lookup fails with an error,
// as it does on a device without a network.
using Foundation;

namespace CoreLocation
{
	public struct CLLocationCoordinate2D
	{
		public CLLocationCoordinate2D (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class CLLocation : NSObject
	{
		public CLLocation (double latitude, double longitude)
		{
			Coordinate = new CLLocationCoordinate2D (latitude, longitude);
		}

		public CLLocationCoordinate2D Coordinate { get; }
	}

	public class CLPlacemark : NSObject
	{
		public CLLocation Location { get; internal set; }
	}

	public delegate void CLGeocodeCompletionHandler (CLPlacemark [] placemarks, NSError error);

	public class CLGeocoder : NSObject
	{
		public void GeocodeAddress (string addressString, CLGeocodeCompletionHandler completionHandler)
		{
			// kCLErrorDomain, kCLErrorNetwork
			completionHandler (null, new NSError (new NSString ("kCLErrorDomain"), 2));
		}
	}
}
