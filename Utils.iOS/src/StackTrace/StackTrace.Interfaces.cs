using System.Collections.Generic;

namespace Utils.StackTrace
{
    public interface IStackTraceDetail
    {
        /// <summary>
        /// skip drops that many frames from the top of the stack.
        /// </summary>
        string GetCallingMethod(int skip = 0);
        List<string> GetStackTrace(int skip = 0);
        /// <summary>
        /// At most count frames, starting skip frames above the caller.
        /// </summary>
        List<string> GetStackTrace(int skip, int count);
    }
}
