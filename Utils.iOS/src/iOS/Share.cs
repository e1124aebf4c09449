using Foundation;
using UIKit;

namespace Utils.iOS
{
	/// <summary>
	/// A file offered to other apps: its title, type, where it is and its name.
	/// </summary>
	public class ShareableItem
	{
		public UIActivityViewControllerItemSourceString Title { get; set; }
		public NSObject TypeIdentifier { get; set; }
		public NSUrl Data { get; set; }
		public string FileName { get; set; }
	}

	/// <summary>
	/// A text handed to the share sheet.
	/// </summary>
	public class UIActivityViewControllerItemSourceString : NSObject
	{
		public UIActivityViewControllerItemSourceString (string text)
		{
			Text = text;
		}

		public string Text { get; }
	}

	/// <summary>
	/// Reads a picked file; null when it cannot be read.
	/// </summary>
	public static class PHAssetHelper
	{
		public static NSData ReadFileByUrl (NSUrl url)
		{
			return NSData.FromFile (url.Path);
		}
	}

	/// <summary>
	/// Picks a media file of the type from the device's library.
	/// </summary>
	public class MediaPicker : UIImagePickerController
	{
		public MediaPicker (string mediaType)
		{
			MediaTypes = new [] { mediaType };
		}
	}
}
