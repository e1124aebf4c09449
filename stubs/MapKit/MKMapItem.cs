// Stands in for Xamarin.iOS' MapKit.MKMapItem on a plain .NET host: a map item for a placemark.
using CoreLocation;
using Foundation;

namespace MapKit
{
	public class MKMapItem : NSObject
	{
		public MKMapItem (CLPlacemark placemark)
		{
			Placemark = placemark;
		}

		public CLPlacemark Placemark { get; }

		public string Name { get; set; }
	}
}
