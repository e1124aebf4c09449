/*
 * Narrows the bindable builder base to Xamarin.Forms cells; TBuilder only needs to derive from
 * BaseBindableBuilder.
 */
using Xamarin.Forms;
using LordeZo.XF.Builders.BaseBuilders;

namespace LordeZo.XF.Builders.BaseBuilders
{
    public class BaseCellBuilder<TBuilder, TCell> : BaseBindableBuilder<TBuilder, TCell>
        where TBuilder : BaseBindableBuilder<TBuilder, TCell>
        where TCell : Cell
    {
		public BaseCellBuilder()
		{
		}
	}
}
