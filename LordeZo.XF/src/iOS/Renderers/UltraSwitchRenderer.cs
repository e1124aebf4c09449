/*
 * Replaces the iOS renderer of every Xamarin.Forms Switch with a UISwitch whose On state is set
 * from the element's IsToggled when an element is attached and on each IsToggled change.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Switch), typeof(LordeZo.XF.iOS.Renderers.UltraSwitchRenderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the Ultra switch.
	/// </summary>
	public class UltraSwitchRenderer : ViewRenderer<Switch, UIKit.UISwitch>
	{
		protected override UIKit.UISwitch CreateNativeControl() => new UIKit.UISwitch();

		protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control.On = e.NewElement.IsToggled;
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only IsToggled changes are forwarded; other properties are left to the base
			// renderer.
			if (e.PropertyName == Switch.IsToggledProperty.PropertyName)
				Control.On = Element.IsToggled;
		}
	}
}
