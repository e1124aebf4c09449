/*
 * Shares one EKEventStore and runs callers' actions through a single SmartLock, passing 200 as the
 * wait argument and rethrowing any exception the lock reports.
 */
using Autofac;
using System;
using EventKit;
using Utils.Locking;
using Utils.Locking.Interfaces;

namespace Calendar
{
    public static class EventStoreLock
    {
        internal static ISmartLock _lock = new SmartLock(true);

        public static EKEventStore EventStore { get; } = new EKEventStore();

        public static void Lock(Action action)
        {
            _lock.WaitFor(action, 200, new Action<Exception>((ex) =>
            {
                throw ex;
            }));
        }
    }
}
