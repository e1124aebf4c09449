// Placeholders of proj-allano for types of other families that App (016) needs; the owners'
// versions replace them.
using System;
using Xamarin.Forms;

namespace Utils.XF.Commands
{
    public static class DeclarativeRegisterHelper
    {
        public static DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => new DeclarativeRegistrations().RegisterPageNav(page);
    }

    public class DeclarativeRegistrations
    {
        public DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => this;
    }
}

namespace LordeZo.Fluent
{
    public static class FluentBindingExtensions
    {
        public static TPage WithFluentBinding<TPage>(this TPage page) where TPage : Page => page;
    }
}

namespace LordeZo.XF
{
    public static class Extensions
    {
        public static void SetDefaultStyles() { }
    }
}
