using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Utils.XF.Commands
{
    /// <summary>
    /// Pages opened by commands: each command type has a page factory, and running a command
    /// pushes a fresh page from its factory.
    /// </summary>
    public static class DeclarativeRegisterHelper
    {
        static readonly DeclarativeRegistrations _registrations = new DeclarativeRegistrations();

        public static DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => _registrations.RegisterPageNav(page);

        public static Task RunAsync(object command, INavigation navigation) => _registrations.RunAsync(command, navigation);
    }

    public class DeclarativeRegistrations
    {
        readonly Dictionary<Type, Func<object, Page>> _pages = new Dictionary<Type, Func<object, Page>>();

        /// <summary>
        /// A later registration for the same command type replaces the earlier one.
        /// </summary>
        public DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page)
        {
            _pages[typeof(TCommand)] = command => page((TCommand)command);
            return this;
        }

        /// <summary>
        /// A command with no page registered opens nothing.
        /// </summary>
        public Task RunAsync(object command, INavigation navigation)
        {
            return _pages.TryGetValue(command.GetType(), out var page) ? navigation.PushAsync(page(command)) : Task.CompletedTask;
        }
    }
}
