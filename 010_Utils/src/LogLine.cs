namespace Utils
{
    using LordeZo;
    using System;

    using System.Runtime.CompilerServices;

    /// <summary>
    /// One buffered log entry: time, level, thread and text.
    /// </summary>
    public class LogLine
    {
        DateTime _DateTime;

        internal DateTime DateTime
        {
            set
            {
            }
        }

        private LogLevel _LogLevel;

        internal LogLevel LogLevel
        {
            set
            {
            }
        }

        /// <summary>
        /// Records the thread id so lines from parallel threads can be told apart.
        /// </summary>
        private int _ThreadId;

        internal int ThreadId
        {
            set
            {

            }
        }

        string _Line;

        internal string Line
        {
            set
            {
            }
        }

        /// <summary>
        /// A separate get-only text form used for console output.
        /// </summary>
        internal string LineForConsole
        {
            get;
        }
    }
}
