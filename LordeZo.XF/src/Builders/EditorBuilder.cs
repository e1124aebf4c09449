/*
 * Adds no members; closes BaseViewBuilder over itself and UltraEditor, not Editor.
 */
using Xamarin.Forms;
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;

namespace LordeZo.XF.Builders
{
	public class EditorBuilder : BaseViewBuilder<EditorBuilder, UltraEditor>
	{
	}
}
