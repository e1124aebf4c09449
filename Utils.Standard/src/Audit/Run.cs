using System;

namespace Utils.Audit
{
    /// <summary>
    /// Runs a handler under a name (AddressBookWrapper.OnExternalChange, for example).
    /// </summary>
    public static class Run
    {
        public static void Event(string name, Action action) => action();
    }
}
