/*
 * Builder for the date cell type UltraDateCell, using the cell builder base with itself supplied
 * as TBuilder.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells;
using LordeZo.XF.Controls.UltraCells.UltraDate;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.Builders.CellBuilders
{
    public class DateCellBuilder : BaseCellBuilder<DateCellBuilder, UltraDateCell>
	{
        public DateCellBuilder()
        {
        }
	}
}
