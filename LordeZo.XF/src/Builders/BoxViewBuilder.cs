/*
 * Adds no members; closes BaseViewBuilder over itself and BoxView.
 */
using Xamarin.Forms;
using LordeZo.XF.Builders.BaseBuilders;

namespace LordeZo.XF.Builders
{
    public class BoxViewBuilder : BaseViewBuilder<BoxViewBuilder, BoxView>
    {
    
    }
}
