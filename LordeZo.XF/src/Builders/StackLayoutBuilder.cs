/*
 * Fluent layout builder for Xamarin.Forms StackLayout; all its behavior comes from the layout
 * base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;

namespace LordeZo.XF.Builders
{

    public class StackLayoutBuilder : BaseLayoutBuilder<StackLayoutBuilder, Xamarin.Forms.StackLayout>
    {
    }
}
