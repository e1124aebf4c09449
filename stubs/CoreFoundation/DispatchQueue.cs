// Stands in for Xamarin.iOS' CoreFoundation namespace on a plain .NET host (imported by the
// project, no member called).
namespace CoreFoundation
{
	public class DispatchQueue
	{
	}
}
