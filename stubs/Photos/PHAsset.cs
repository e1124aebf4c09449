// Stands in for Xamarin.iOS' Photos namespace on a plain .NET host (imported by the project, no
// member called).
using Foundation;

namespace Photos
{
	public class PHAsset : NSObject
	{
	}
}
