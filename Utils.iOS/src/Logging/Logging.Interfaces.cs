/*
 * Declares a logging wrapper: six short-named methods each take an object and params arguments,
 * and LogCallStack takes a LogLevel.
 */
namespace Utils.Logging
{
    public interface ILogWrapper
    {
        void I(object obj, params object[] arg);
        void D(object obj, params object[] arg);
        void DM(object obj = null, params object[] arg);
        void E(object obj, params object[] arg);
        void W(object obj, params object[] arg);
        void A(object obj, params object[] arg);
        void LogCallStack(LogLevel logLevel);
    }
}
