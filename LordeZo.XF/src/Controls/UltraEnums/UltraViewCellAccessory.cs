/*
 * DisclosureIndicator enables tapping in the start/end cells; Checkmark marks the enum list's
 * selected row.
 */
namespace LordeZo.XF.Controls.UltraEnums
{
	public enum UltraViewCellAccessory
	{
		None,
		EmptySpace,
		DisclosureIndicator,
		DetailDisclosureButton,
		Checkmark,
	}
}
