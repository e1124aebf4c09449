/*
 * Defines log severities and the logging calls. LogLevel runs ERROR 0, WARNING 1, ALWAYS 2, INFO
 * 3, DEBUG 4.
 */
using System;
using System.Runtime.CompilerServices;

namespace Utils
{
    public enum LogLevel
    {
        ERROR,
        WARNING,
        ALWAYS,
        INFO,
        DEBUG,     
    }

    /// <summary>
    /// Info is 3 and Debug is 4, matching LogLevel, so (LogLevel)PublicLogLevel.Debug yields
    /// LogLevel.DEBUG.
    /// </summary>
    public enum PublicLogLevel
    {
        Info = (int)LogLevel.INFO,
        Debug = (int)LogLevel.DEBUG
    }

    public interface ILog
    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            void I(Object obj = null);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void W(Object obj = null);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void E(Object obj = null);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void D(Object obj = null);

            /// <summary>
            /// Returns a Guid that the I(Guid, ...) and End overloads take, so later entries can
            /// refer back to it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            Guid Start(Object obj = null);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void I(Guid guid, Object obj = null);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void End(Guid guid, Object obj = null);
    }
}
