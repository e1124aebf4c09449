using Xamarin.Forms;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraCells
{
	/// <summary>
	/// A text cell with a trailing accessory; IsChecked, when set, says whether it shows a
	/// checkmark.
	/// </summary>
	public class UltraTextCell : TextCell
	{
		public UltraViewCellAccessory Accessory { get; set; }

		public bool? IsChecked { get; set; }
	}
}
