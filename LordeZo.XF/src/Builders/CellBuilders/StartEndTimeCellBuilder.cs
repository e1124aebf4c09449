/*
 * Fluent builder for UltraStartEndTimeCell that adds nothing to the shared cell builder base,
 * which it parameterizes with itself.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraCells.UltraStartEndTime;
using Xamarin.Forms;

namespace LordeZo.XF.Builders.CellBuilders
{
    public class StartEndTimeCellBuilder : BaseCellBuilder<StartEndTimeCellBuilder, UltraStartEndTimeCell>
    {
    }
}
