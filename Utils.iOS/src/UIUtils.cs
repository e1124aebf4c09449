using CoreGraphics;
using UIKit;

namespace Utils
{
	public static class UIUtils
	{
		/// <summary>
		/// A copy of the image painted in color where the image is drawn; a null color leaves the image as it is.
		/// </summary>
		public static UIImage ColorImage(UIImage image, UIColor color)
		{
			if (color == null)
				return image;
			var rect = new CGRect(0, 0, image.Size.Width, image.Size.Height);
			UIGraphics.BeginImageContextWithOptions(image.Size, false, 0);
			var context = UIGraphics.GetCurrentContext();
			image.Draw(rect);
			context.SetBlendMode(CGBlendMode.SourceIn);
			context.SetFillColor(color.CGColor);
			context.FillRect(rect);
			var result = UIGraphics.GetImageFromCurrentImageContext();
			UIGraphics.EndImageContext();
			return result;
		}
	}
}
