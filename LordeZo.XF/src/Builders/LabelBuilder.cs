/*
 * Fluent view builder for UltraLabel. Its optional binding string, null by default, goes straight
 * to the base constructor.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class LabelBuilder : BaseViewBuilder<LabelBuilder, UltraLabel>
    {

        public LabelBuilder(string binding = null)
            : base(binding)
        {
        }
    }
}
