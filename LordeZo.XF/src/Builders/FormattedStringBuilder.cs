/*
 * Fluent bindable builder for Xamarin.Forms FormattedString that adds only an explicit
 * parameterless constructor.
 */
using LordeZo.XF.Builders.BaseBuilders;

namespace LordeZo.XF.Builders
{

    public class FormattedStringBuilder : BaseBindableBuilder<FormattedStringBuilder, Xamarin.Forms.FormattedString>
    {

        public FormattedStringBuilder()
        {
        }

    }
}
