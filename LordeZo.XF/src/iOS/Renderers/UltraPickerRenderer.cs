using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Picker), typeof(LordeZo.XF.iOS.Renderers.UltraPickerRenderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the Ultra picker.
	/// </summary>
	public class UltraPickerRenderer : PickerRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				UpdateSelected();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == Picker.SelectedIndexProperty.PropertyName)
				UpdateSelected();
		}

		/// <summary>
		/// The field shows the picked item's text; nothing while none is picked.
		/// </summary>
		void UpdateSelected()
		{
			Control.Text = Element.SelectedIndex < 0 ? null : Element.Items[Element.SelectedIndex];
		}
	}
}
