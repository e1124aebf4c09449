// Stands in for Xamarin.iOS' CoreLocation geocoding types (CLGeocoder, CLPlacemark, CLLocation) on
// a plain .NET host. There is no geocoding service here: a lookup ends with no placemarks and an
// error, delivered on the main loop as on the device.
using System;
using Foundation;

namespace CoreLocation
{
	public delegate void CLGeocodeCompletionHandler (CLPlacemark [] placemarks, NSError error);

	public struct CLLocationCoordinate2D
	{
		public double Latitude;
		public double Longitude;

		public CLLocationCoordinate2D (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}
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
		public CLLocation Location { get; protected set; }

		public string Name { get; protected set; }
	}

	public class CLGeocoder : NSObject
	{
		public static NSString ErrorDomain { get; } = new NSString ("kCLErrorDomain");

		// kCLErrorGeocodeFoundNoResult
		const int GeocodeFoundNoResult = 8;

		public void GeocodeAddress (string addressString, CLGeocodeCompletionHandler completionHandler)
		{
			var error = new NSError (ErrorDomain, GeocodeFoundNoResult);
			MainLoop.Post (() => completionHandler (null, error));
		}
	}
}
