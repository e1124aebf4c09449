// Stands in for Xamarin.iOS' CloudKit.CKContainer on a plain .NET host.
using Foundation;

namespace CloudKit
{
	public class CKContainer : NSObject
	{
		public static CKContainer DefaultContainer { get; } = new CKContainer ();
	}
}
