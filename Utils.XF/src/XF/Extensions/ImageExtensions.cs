/*
 * Fluent extensions on Xamarin.Forms images. Grayscale and Tintable return the image untouched,
 * while TintableIcon sets its source by passing a name through the given value converter.
 */
using LordeZo;
using LordeZo.Helpers;
using LordeZo.XF;
using Xamarin.Forms;

namespace Utils.XF.Extensions
{
	public static class ImageExtensions
    {
		public static T Grayscale<T>(this T image) where T: Xamarin.Forms.Image
		{
			return image;
		}

		public static T Tintable<T>(this T image) where T : Xamarin.Forms.Image
        {
			return image;
        }

        public static T TintableIcon<T>(this T image, string name, IValueConverter converter) where T : Xamarin.Forms.Image
        {
			// The converter gets no parameter and the current UI culture, and its result is cast
			// to ImageSource.
			image.Source = (ImageSource)converter.Convert(name, typeof(ImageSource), null, System.Globalization.CultureInfo.CurrentUICulture);

			return image;
        }
    }
}
