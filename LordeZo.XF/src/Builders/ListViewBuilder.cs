/*
 * Fluent view builder for Xamarin.Forms ListView with no members of its own.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class ListViewBuilder : BaseViewBuilder<ListViewBuilder, Xamarin.Forms.ListView>
    {
    }
}
