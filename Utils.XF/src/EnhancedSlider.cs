/*
 * Slider subclass that accepts a thumb colour through a write-only property.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnhancedSlider : Slider
	{
		public Color ThumbColor
		{
			set
			{
			}
		}

		public EnhancedSlider()
			: base()
		{
		}
	}
}
