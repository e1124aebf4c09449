using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells.UltraStartEndTime;

namespace LordeZo.XF.Builders.CellBuilders
{
    /// <summary>
    /// A class to build a <see cref="UltraStartEndDateCell"/>
    /// </summary>
    public class StartEndDateCellBuilder : BaseCellBuilder<StartEndDateCellBuilder, UltraStartEndDateCell>
    {
    }
}
