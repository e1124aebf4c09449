/*
 * Fluent view builder for Xamarin.Forms ScrollView with no members of its own.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class ScrollViewBuilder : BaseViewBuilder<ScrollViewBuilder, Xamarin.Forms.ScrollView>
    {
    }
}
