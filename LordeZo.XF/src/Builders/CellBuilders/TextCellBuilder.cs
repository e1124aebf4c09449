/*
 * Builder for the custom UltraTextCell, using the cell builder base with itself as TBuilder.
 */
using Xamarin.Forms;
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells;


namespace LordeZo.XF.Builders.CellBuilders
{
    public class TextCellBuilder : BaseCellBuilder<TextCellBuilder, UltraTextCell>
	{
		public TextCellBuilder()
		{
			
		}
    }
}
