using System;

namespace Utils.Locking.Interfaces
{
    /// <summary>
    /// Makes smart locks.
    /// </summary>
    public interface ISmartLockFactory
    {
    }

    public interface ISmartLock
    {
        /// <summary>
        /// Runs the action while the lock is held.
        /// </summary>
        void Lock(Action action);
        /// <summary>
        /// Runs action once the lock is got within millisecondsTimeout; a timeout or a failure of action goes to failed.
        /// </summary>
        void WaitFor(Action action, int millisecondsTimeout, Action<Exception> failed);
    }
}
