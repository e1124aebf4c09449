/*
 * Adds no members; closes BaseViewBuilder over itself and ActivityIndicator.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders
{
    public class ActivityIndicatorBuilder : BaseViewBuilder<ActivityIndicatorBuilder, ActivityIndicator>
    {
    }
}
