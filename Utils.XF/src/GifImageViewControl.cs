/*
 * An image subclass that adds only a parameterless constructor.
 */
using Xamarin.Forms;

namespace Utils
{
	public class GifImageViewControl : Image
	{
		public GifImageViewControl()
			: base()
		{
		}
	}
}
