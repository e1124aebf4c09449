// Stands in for Xamarin.iOS' MobileCoreServices namespace on a plain .NET host (imported by the
// project, no member called).
namespace MobileCoreServices
{
	public static class UTType
	{
	}
}
