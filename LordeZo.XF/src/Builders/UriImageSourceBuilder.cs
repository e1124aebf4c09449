/*
 * Fluent bindable builder for Xamarin.Forms UriImageSource that adds only an explicit
 * parameterless constructor.
 */
using LordeZo.XF.Builders.BaseBuilders;

namespace LordeZo.XF.Builders
{

    public class UriImageSourceBuilder
        : BaseBindableBuilder<UriImageSourceBuilder, Xamarin.Forms.UriImageSource>
    {

        public UriImageSourceBuilder()
        {
        }
    }
}
