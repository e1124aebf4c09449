/*
 * Exported for every Xamarin.Forms Button on iOS, this renderer keeps the native button's
 * normal-state title equal to the element's Text, both when an element is attached and whenever
 * Text changes.
 */
using System.ComponentModel;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Button), typeof(LordeZo.XF.iOS.Renderers.UltraButtonV3Renderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the third version of the Ultra buttons.
	/// </summary>
	public class UltraButtonV3Renderer : ButtonRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			// The base call above comes first so that Control exists before its title is set here.
			if (e.NewElement != null)
				Control.SetTitle(e.NewElement.Text, UIControlState.Normal);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == Button.TextProperty.PropertyName)
				Control.SetTitle(Element.Text, UIControlState.Normal);
		}
	}
}
