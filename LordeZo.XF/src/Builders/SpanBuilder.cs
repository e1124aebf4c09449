/*
 * Fluent bindable builder for Xamarin.Forms Span with no members of its own.
 */
using LordeZo.XF.Builders.BaseBuilders;

namespace LordeZo.XF.Builders
{

    public class SpanBuilder : BaseBindableBuilder<SpanBuilder, Xamarin.Forms.Span>
    {
    }
}
