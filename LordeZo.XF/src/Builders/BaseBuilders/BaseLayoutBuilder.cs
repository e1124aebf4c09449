/*
 * Builder base for Xamarin.Forms layouts, extending the view builder base since Layout is a View.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Builders.BaseBuilders
{
    public class BaseLayoutBuilder<TBuilder, TLayout> :
        BaseViewBuilder<TBuilder, TLayout> where TBuilder : BaseViewBuilder<TBuilder, TLayout>
        where TLayout : Layout
	{
		public BaseLayoutBuilder()
		{
		}
    }
}
