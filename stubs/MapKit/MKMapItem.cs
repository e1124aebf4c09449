// Stands in for Xamarin.iOS' MapKit namespace on a plain .NET host (imported by the project, no
// member called yet).
using Foundation;

namespace MapKit
{
	public class MKMapItem : NSObject
	{
	}
}
