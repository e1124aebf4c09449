// Stands in for Xamarin.iOS' Intents.INIntent on a plain .NET host.
using Foundation;

namespace Intents
{
	public class INIntent : NSObject
	{
	}
}
