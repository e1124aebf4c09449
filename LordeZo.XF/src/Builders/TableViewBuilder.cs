using LordeZo.XF.Builders.BaseBuilders;
namespace LordeZo.XF.Builders
{

    /// <summary>
    /// Fluent view builder for Xamarin.Forms TableView with no members of its own.
    /// </summary>
    public class TableViewBuilder : BaseViewBuilder<TableViewBuilder, Xamarin.Forms.TableView>
    {
    }
}
