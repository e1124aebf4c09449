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
    }
}
