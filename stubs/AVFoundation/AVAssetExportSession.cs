// Stands in for Xamarin.iOS' AVFoundation export presets the project names; nothing is exported.
namespace AVFoundation
{
	public class AVAssetExportSession : Foundation.NSObject
	{
		public static string Preset640x480 => "AVAssetExportPreset640x480";
	}
}
