using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Utils.XF.Commands
{
    /// <summary>
    /// Pages opened by commands: each command type has a page factory.
    /// </summary>
    public static class DeclarativeRegisterHelper
    {
        static readonly DeclarativeRegistrations _registrations = new DeclarativeRegistrations();

        public static DeclarativeRegistrations RegisterPageNav<TCommand>(Func<TCommand, Page> page) => _registrations.RegisterPageNav(page);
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
    }
}
