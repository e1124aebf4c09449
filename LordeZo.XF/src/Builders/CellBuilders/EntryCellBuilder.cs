/*
 * Fluent builder for Xamarin.Forms EntryCell that reuses its generic bindable base and adds
 * nothing of its own.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;
namespace LordeZo.XF.Builders.CellBuilders
{

    public class EntryCellBuilder
        : BaseBindableBuilder<EntryCellBuilder, Xamarin.Forms.EntryCell>
    {

        public EntryCellBuilder()
        {
        }
    }
}
