// Stands in for Xamarin.iOS' Photos.PHAsset on a plain .NET host.
using Foundation;

namespace Photos
{
	public class PHAsset : NSObject
	{
		public string LocalIdentifier { get; } = System.Guid.NewGuid ().ToString ().ToUpperInvariant ();
	}
}
