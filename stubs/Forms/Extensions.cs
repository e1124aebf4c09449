// Stands in for the conversion extensions of Xamarin.Forms.Platform.iOS (Forms colours, sizes and
// views and toolbar items to their native counterparts) and its ImageLoaderSourceHandler.
using System;
using CoreGraphics;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public static class ColorExtensions
	{
		public static UIColor ToUIColor(this Color color)
			=> new UIColor((nfloat)color.R, (nfloat)color.G, (nfloat)color.B, (nfloat)color.A);

		public static CGColor ToCGColor(this Color color) => color.ToUIColor().CGColor;
	}

	public static class SizeExtensions
	{
		public static CGSize ToSizeF(this Size size) => new CGSize(size.Width, size.Height);
	}

	public static class ToolbarItemExtensions
	{
		// A bar button with the item's text; its handler activates the item (its Clicked and Command).
		public static UIBarButtonItem ToUIBarButtonItem(this ToolbarItem item, bool forceName = false)
			=> new UIBarButtonItem(item.Text, UIBarButtonItemStyle.Plain, (s, e) => ((IMenuItemController)item).Activate());
	}

	public static class LayoutExtensions
	{
		public static View ToView(this UIView view) => new NativeViewWrapper(view);
	}

	// A Forms view that stands for a native view.
	public class NativeViewWrapper : View
	{
		public NativeViewWrapper(UIView nativeView)
		{
			NativeView = nativeView;
		}

		public UIView NativeView { get; }
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	// Loads the image a URI source names: downloads it to a temporary file and opens that file.
	public sealed class ImageLoaderSourceHandler
	{
		public async System.Threading.Tasks.Task<UIImage> LoadImageAsync(ImageSource imagesource,
			System.Threading.CancellationToken cancelationToken = default, float scale = 1f)
		{
			var uri = (imagesource as UriImageSource)?.Uri;
			if (uri == null)
				return null;
			var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(uri.AbsolutePath));
			using (var stream = await Device.PlatformServices.GetStreamAsync(uri, cancelationToken))
			using (var file = System.IO.File.Create(path))
				await stream.CopyToAsync(file);
			return UIImage.FromFile(path);
		}
	}
}
