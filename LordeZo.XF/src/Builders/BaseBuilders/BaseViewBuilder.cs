/*
 * Builder base for Xamarin.Forms views; its constraint requires TBuilder to derive from
 * BaseViewBuilder itself.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Builders.BaseBuilders
{
        public class BaseViewBuilder<TBuilder, TView> : BaseBindableBuilder<TBuilder, TView>
        where TBuilder : BaseViewBuilder<TBuilder, TView>
        where TView : View
	{
		public BaseViewBuilder()
		{
		}
    }
}
