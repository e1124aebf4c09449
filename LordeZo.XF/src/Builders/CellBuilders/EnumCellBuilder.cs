/*
 * Fluent builder for UltraEnumCell over type T, which the struct constraint limits to value types.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells.UltraEnum;
using Xamarin.Forms;

namespace LordeZo.XF.Builders.CellBuilders
{
    public class EnumCellBuilder<T> : BaseCellBuilder<EnumCellBuilder<T>, UltraEnumCell<T>> where T : struct
    {
    }
}
