/*
 * Lists when a clear button appears: never, while editing, unless editing, or always.
 */
namespace LordeZo.XF.Controls.UltraEnums
{
	public enum ClearButtonMode
	{
		Never,
		WhileEditing,
		UnlessEditing,
		Always,
	}
}
