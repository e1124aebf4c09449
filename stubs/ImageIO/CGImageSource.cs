// Stands in for Xamarin.iOS' ImageIO.CGImageSource on a plain .NET host: image data read from a url.
using Foundation;

namespace ImageIO
{
	public class CGImageSource
	{
		readonly NSData data;

		CGImageSource (NSData data) { this.data = data; }

		public static CGImageSource FromUrl (NSUrl url)
		{
			var data = NSData.FromUrl (url);
			return data == null ? null : new CGImageSource (data);
		}

	}
}
