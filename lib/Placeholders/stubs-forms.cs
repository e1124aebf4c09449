using Xamarin.Forms;

namespace Utils.XF.Cells
{
	// Placeholder (stubs-forms) for the 004 cell base that proj-utils brings in: only what
	// NewBaseViewCellRenderer reads (the accessory the native cell shows, and its tint).
	public class NewBaseViewCell : ViewCell
	{
		public enum AccessoryType { NoAccessory, DisclosureIndicator, Checkmark, Details }

		public AccessoryType Accessory { get; set; }

		public Color AccessoryTintColor { get; set; } = Color.Default;
	}
}
