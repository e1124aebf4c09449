/*
 * Generic builder base restricted to Xamarin.Forms bindable objects, layered on the shared
 * BaseBuilder.
 */
using LordeZo.Builders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders.BaseBuilders
{
    public class BaseBindableBuilder<TBuilder,TObject> : BaseBuilder<TBuilder, TObject>
        where TBuilder : BaseBindableBuilder<TBuilder, TObject>
        where TObject : BindableObject
	{
    }
}
