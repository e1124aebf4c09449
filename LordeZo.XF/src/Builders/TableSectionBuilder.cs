/*
 * Builds a TableSection, passing the optional title to the base and setting it on the built
 * section only when non-null.
 */
using LordeZo.Builders;

namespace LordeZo.XF.Builders
{

    public class TableSectionBuilder : BaseBuilder<TableSectionBuilder, Xamarin.Forms.TableSection>
    {
        public TableSectionBuilder(string title = null)
            : base(title)
        {

            Built += b =>
            {
                if (title != null)
                    b.Title = title;
            };
        }
    }
}
