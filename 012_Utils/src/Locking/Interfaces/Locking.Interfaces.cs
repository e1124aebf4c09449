using System;

namespace Utils.Locking.Interfaces
{
    public interface ISmartLock
    {
        /// <summary>
        /// Runs the action while the lock is held.
        /// </summary>
        void Lock(Action action);
    }
}
