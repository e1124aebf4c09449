// Stands in for Xamarin.iOS' Foundation.NSPredicate on a plain .NET host: a base for the
// predicates the frameworks' stand-ins build.
namespace Foundation
{
	public class NSPredicate : NSObject
	{
	}
}
