/*
 * Fluent builder for Xamarin.Forms Grid that uses the view base rather than the layout base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using LordeZo.XF.Controls.UltraControls;
namespace LordeZo.XF.Builders
{

    public class GridBuilder : BaseViewBuilder<GridBuilder, Xamarin.Forms.Grid>
    {
    }
}
