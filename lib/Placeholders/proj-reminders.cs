// Placeholders of proj-reminders for types of other families (deleted at merge; the owners'
// versions replace them).
using System;

namespace Utils.Audit
{
    // Runs an event handler under a name (AddressBookWrapper.OnExternalChange); proj-utils owns it.
    public static class Run
    {
        public static void Event(string name, Action action) => action();
    }
}
