/*
 * Fluent view builder for Xamarin.Forms Slider whose optional binding string, null by default,
 * goes straight to the base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders
{
    public class SliderBuilder : BaseViewBuilder<SliderBuilder, Slider>
    {

        public SliderBuilder(string binding = null)
            : base(binding)
        {
        }
    }
}
