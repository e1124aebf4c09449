using System;
using System.Collections.Generic;
using System.Threading;

namespace Utils
{
    /// <summary>
    /// Calls the action repeatedly on a background thread, waiting conflationRate milliseconds
    /// between calls. Items passed to Add are only queued under a lock, and the loop never reads
    /// them. Items passed to Invoked are conflated instead: the action runs once on the main thread
    /// for all that came in before it ran.
    /// </summary>
    public class ConflationService<T>
    {
        private object _lock;
        private Queue<T> _queue;
        private int _conflationRate;
        private Action _conflatedAction;
        private AutoResetEvent _pause;
        private bool _started;

        /// <summary>
        /// The event starts unsignalled so the first wait actually waits. Once Stop sets it, it
        /// wakes one wait early.
        /// </summary>
        public ConflationService(int conflationRate, Action conflatedAction)
        {
            _lock = new object();
            _queue = new Queue<T>();
            _conflationRate = conflationRate;
            _conflatedAction = conflatedAction;
            _pause = new AutoResetEvent(false);
            _started = false;
        }

        public ConflationService(Action conflatedAction) : this(0, conflatedAction)
        {
        }

        public void Invoked(T item)
        {
            lock(_lock)
            {
                _queue.Enqueue(item);
                if (_queue.Count > 1)
                    return;
            }
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                lock(_lock)
                    _queue.Clear();
                _conflatedAction();
            });
        }

        public void Start()
        {
            _started = true;
            // The thread is a background thread, so it does not keep the process alive at exit.
            var t = new Thread(_ => RunQueue())
            {
                Name = "ConflationService",
                IsBackground = true
            };
            t.Start();
        }

        private void RunQueue()
        {
            // The first call happens immediately after Start, before any wait.
            while (_started)
            {
                _conflatedAction();
                Sleep(_conflationRate);
            }
        }

        public void Stop()
        {
            // The flag is cleared before the event is set, so the woken thread sees it and exits
            // instead of waiting again.
            _started = false;
            _pause.Set();
        }

        public void Add(T item)
        {
            lock(_lock)
            {
                _queue.Enqueue(item);
            }
        }

        /// <summary>
        /// A value of zero or less returns at once, so the action then runs in a tight loop.
        /// </summary>
        private void Sleep(int waitTime)
        {
            if (waitTime <= 0)
                return;

            var sw = System.Diagnostics.Stopwatch.StartNew();
            sw.Start();

            do
            {
                if (!_started)
                    return;

                var remainingTime = Math.Max(0, waitTime - (int)sw.ElapsedMilliseconds);
                // Waits in slices of at most 500 ms so a stop is noticed promptly. For example, a
                // 1200 ms wait becomes 500, 500 and 200 ms.
                var nextDelay = remainingTime > 500 ? 500 : remainingTime;
                _pause.WaitOne(nextDelay);
            } while (sw.ElapsedMilliseconds < waitTime);
        }
    }
}
