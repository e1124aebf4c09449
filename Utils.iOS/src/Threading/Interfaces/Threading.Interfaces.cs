/*
 * Declares a monitor with timed entry, exit, and stack-trace writing per thread id.
 */
namespace Utils.Threading.Interfaces
{
    public interface IMonitor
    {
        bool TryEnter(object lockObject, int millisecondsToWait);

        void Exit(object lockObject);
        void WriteStackTrace(System.Collections.Generic.List<string> stackTrace, int threadId);
    }
}
