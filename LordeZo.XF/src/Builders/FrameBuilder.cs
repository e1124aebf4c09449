/*
 * Fluent layout builder for UltraFrame; all its behavior comes from the layout base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class FrameBuilder : BaseLayoutBuilder<FrameBuilder, UltraFrame>
    {
    }
}
