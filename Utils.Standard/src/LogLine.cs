/*
 * Holds one log record whose fields are set through internal write-only properties, as Log.Out
 * does with an object initializer, and read back only as text.
 */
namespace Utils
{
    using LordeZo;
    using System;

    using System.Runtime.CompilerServices;

    public class LogLine
    {
        DateTime _DateTime;

        internal DateTime DateTime
        {
            set
            {
                _DateTime = value;
            }
        }

        private LogLevel _LogLevel;

        internal LogLevel LogLevel
        {
            set
            {
                _LogLevel = value;
            }
        }

        private int _ThreadId;

        internal int ThreadId
        {
            set
            {
                _ThreadId = value;
            }
        }

        string _Line;

        internal string Line
        {
            set
            {
                _Line = value;
            }
        }

        /// <summary>
        /// Level name then text: level ERROR with line "disk full" gives "ERROR disk full"; Log.Out
        /// sends this form to the console.
        /// </summary>
        internal string LineForConsole
        {
            get => $"{_LogLevel} {_Line}";
        }

        /// <summary>
        /// The form written to the log file: time and thread before the console form.
        /// </summary>
        public override string ToString() => $"{_DateTime:yyyy-MM-dd HH:mm:ss.fff} [{_ThreadId}] {LineForConsole}";
    }
}
