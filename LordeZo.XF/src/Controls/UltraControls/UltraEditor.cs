/*
 * An Editor with an extra bindable Editable flag, true by default, which the property can set but
 * not read.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraControls
{
	public class UltraEditor : Editor
	{
		public static readonly BindableProperty EditableProperty = BindableProperty.Create (
			"Editable",
			typeof(bool),
			typeof(UltraEditor),
			defaultValue: true);
		
		public bool Editable{ set { this.SetValue (EditableProperty, value); } }
		
		public UltraEditor()
		{
		}
	}
}
