using CoreGraphics;
using UIKit;

namespace Utils
{
	/// <summary>
	/// How an image is fitted into a size.
	/// </summary>
	public enum ImageScale
	{
		Stretched
	}

	public static partial class UIImageExtensions
	{
		/// <summary>
		/// The rectangle, at the origin, that the image takes when fitted into size.
		/// </summary>
		static CGRect CreateScaled(UIImage img, CGSize size, ImageScale scale)
		{
			return new CGRect(0, 0, size.Width, size.Height);
		}

		/// <summary>
		/// A snapshot of the view as it is drawn now.
		/// </summary>
		public static UIImage AsImage(this UIView view)
		{
			UIGraphics.BeginImageContextWithOptions(view.Bounds.Size, false, 0);
			view.Layer.RenderInContext(UIGraphics.GetCurrentContext());
			var image = UIGraphics.GetImageFromCurrentImageContext();
			UIGraphics.EndImageContext();
			return image;
		}
	}
}
