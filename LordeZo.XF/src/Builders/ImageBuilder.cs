/*
 * Fluent view builder for Xamarin.Forms Image with no members of its own.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders
{
    public class ImageBuilder : BaseViewBuilder<ImageBuilder, Image>
    {
    }
}
