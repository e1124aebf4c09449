using Xamarin.Forms;

namespace LordeZo.Fluent
{
    public static class FluentBindingExtensions
    {
        /// <summary>
        /// A page with no binding context binds to itself, so fluent bindings by property name
        /// read the page's own properties; a page already bound keeps its context.
        /// </summary>
        public static TPage WithFluentBinding<TPage> (this TPage page)
            where TPage : Page
        {
            if (page.BindingContext == null)
                page.BindingContext = page;
            return page;
        }
    }
}
