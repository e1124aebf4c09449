// Stands in for Xamarin.iOS' MobileCoreServices uniform type identifiers the project names.
namespace MobileCoreServices
{
	public static class UTType
	{
		public const string UTF8PlainText = "public.utf8-plain-text";
		public const string Movie = "public.movie";
		public const string Video = "public.video";
		public const string Audio = "public.audio";
	}
}
