/*
 * Fluent view builder for UltraEntry controls that adds only a parameterless constructor.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class EntryBuilder : BaseViewBuilder<EntryBuilder, UltraEntry>
    {

        public EntryBuilder()
        {
        }
    }
}
