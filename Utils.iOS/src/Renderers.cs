/*
 * Declares iOS renderers; the assembly attribute maps EnhancedSlider to EnhancedSliderRenderer,
 * while the other classes add nothing beyond their base renderers and are not registered here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using CoreGraphics;
using CoreAnimation;

[assembly: ExportRenderer(typeof(Utils.EnhancedSlider), typeof(Utils.EnhancedSliderRenderer))]

namespace Utils
{
	public class OldTextCellRenderer : TextCellRenderer
	{
	}

	public class EnhancedSliderRenderer : SliderRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Slider> e)
		{
			base.OnElementChanged(e);
		}
	}

	public class MyPickerRenderer : PickerRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
		}
	}
}
