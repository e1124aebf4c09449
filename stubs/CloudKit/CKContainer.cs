// Stands in for Xamarin.iOS' CloudKit namespace on a plain .NET host (imported by the project, no
// member called).
using Foundation;

namespace CloudKit
{
	public class CKContainer : NSObject
	{
	}
}
