/*
 * Holds one EKEventStore for the app; after RecreateStore, every Store read returns the new
 * instance.
 */
using EventKit;

namespace Calendar.Repositories
{
    public static class SharedEventStore
    {
        private static EKEventStore _store = new EKEventStore();

        public static EKEventStore Store { get => _store; private set => _store = value; }

        public static void RecreateStore()
        {
            Store = new EKEventStore();
        }
    }
}
