/*
 * Builder for SwitchCell, derived straight from the bindable base, not from BaseCellBuilder.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders.CellBuilders
{
    public class SwitchCellBuilder : BaseBindableBuilder<SwitchCellBuilder, SwitchCell>
	{
		public  SwitchCellBuilder(string onBinding = null)
		{
		}
	}
}
