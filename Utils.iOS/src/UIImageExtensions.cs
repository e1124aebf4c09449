/*
 * Draws an image centred in a rectangle, at the size CreateScaled gives for that rectangle with
 * the Stretched scale; a null image draws nothing.
 */
using CoreGraphics;
using UIKit;
using ImageIO;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using LordeZo;
using Photos;

namespace Utils
{
	public static partial class UIImageExtensions
	{
		[iOS.InsertLineNumbers]
		public static void DrawCentred(this UIImage img, CGRect rect)
		{
			if (img == null)
			{
				return;
			}

			var scaleRect = CreateScaled(img, new CGSize(rect.Size.Width, rect.Size.Height), ImageScale.Stretched);

			// Half the leftover space goes on each side: a 100-wide rect and an 80-wide scaled
			// image start 10 in from the left.
			var centreX = rect.Left + ((rect.Width - scaleRect.Width) / 2);
			var centreY = rect.Top + ((rect.Height - scaleRect.Height) / 2);

			img.Draw(new CGRect(centreX, centreY, scaleRect.Width, scaleRect.Height));
		}
	}
}
