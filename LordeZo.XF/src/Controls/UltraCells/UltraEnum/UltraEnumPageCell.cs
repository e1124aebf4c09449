using Xamarin.Forms;
using LordeZo.XF.Builders;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraCells.UltraEnum
{
	/// <summary>
	/// Row of the enum list; the checkmark follows IsChecked, which the row's model sets when it
	/// arrives as the binding context.
	/// </summary>
	internal class UltraEnumPageCell<T> : UltraTextCell
	{	
		public UltraEnumPageCell ()
		{
			if (IsChecked.HasValue)
				Accessory = IsChecked.Value ? UltraViewCellAccessory.Checkmark : UltraViewCellAccessory.None;
		}
		
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			IsChecked = (BindingContext as EnumCellModel<T>)?.Selected;
			if (IsChecked.HasValue)
				Accessory = IsChecked.Value ? UltraViewCellAccessory.Checkmark : UltraViewCellAccessory.None;
		}
		
		/// <summary>
		/// Empty on purpose, so the ListView selection event handles the tap and not the base cell.
		/// </summary>
		protected override void OnTapped ()
		{
		}
	}
}
