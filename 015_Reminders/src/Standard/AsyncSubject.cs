using System;
using System.Threading.Tasks;

namespace Reminders.Standard
{
    /// <summary>
    /// Passes each value given to OnNext to the handler and completes when the handler has.
    /// </summary>
    public class AsyncSubject<T>
    {
        readonly Func<T, Task> _handler;

        public AsyncSubject(Func<T, Task> handler)
        {
            _handler = handler;
        }

        public Task OnNext(T value)
        {
            return _handler(value);
        }
    }
}
