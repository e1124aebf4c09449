/*
 * Builder for toolbar items, which are bindable but are neither views nor cells.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.Builders
{
    public class ToolbarItemBuilder : BaseBindableBuilder<ToolbarItemBuilder, ToolbarItem>
	{
		public ToolbarItemBuilder()
		{
		}
    }
}
