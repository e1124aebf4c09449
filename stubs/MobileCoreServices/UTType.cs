// Stands in for Xamarin.iOS' MobileCoreServices.UTType on a plain .NET host: the uniform type
// identifiers the project names.
using Foundation;

namespace MobileCoreServices
{
	public static class UTType
	{
		public static NSString Movie { get; } = new NSString ("public.movie");
		public static NSString Video { get; } = new NSString ("public.video");
		public static NSString Audio { get; } = new NSString ("public.audio");
	}
}
