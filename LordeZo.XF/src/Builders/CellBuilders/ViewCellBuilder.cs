/*
 * Builder for UltraViewCell, derived from the bindable base rather than the cell builder base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace LordeZo.XF.Builders.CellBuilders
{
    public class ViewCellBuilder : BaseBindableBuilder<ViewCellBuilder, UltraViewCell>
	{
		public ViewCellBuilder()
		{
		}
    }
}
