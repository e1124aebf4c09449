/*
 * Renders UltraEditor on iOS and copies its Editable bindable value onto the native text view's
 * Editable flag, when the element is attached and again whenever that property changes.
 */
using System.ComponentModel;
using LordeZo.XF.Controls.UltraControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(LordeZo.XF.Controls.UltraControls.UltraEditor), typeof(LordeZo.XF.iOS.Renderers.UltraMultilineEntryRenderer))]

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the multi-line Ultra entry (UltraEditor).
	/// </summary>
	public class UltraMultilineEntryRenderer : EditorRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
		{
			// Base first, so Control is created before it is written.
			base.OnElementChanged(e);
			// The cast assumes EditableProperty always holds a bool.
			if (e.NewElement != null)
				Control.Editable = (bool)e.NewElement.GetValue(UltraEditor.EditableProperty);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == UltraEditor.EditableProperty.PropertyName)
				Control.Editable = (bool)Element.GetValue(UltraEditor.EditableProperty);
		}
	}
}
