[assembly: Xamarin.Forms.Dependency(typeof(Utils.Logger))]
namespace Utils
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ILog implementation with one-letter level methods: I, W, E, D.
    /// </summary>
    public class Logger : ILog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void I(object obj = null)
        {
            Log.I(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void W(object obj = null)
        {
            Log.W(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void E(object obj = null)
        {
            Log.E(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void D(object obj = null)
        {
            Log.D(obj);
        }

        /// <summary>
        /// Takes a Guid to start a timed span; End with the same Guid closes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void I(Guid guid, object obj = null)
        {
            Log.startList[guid] = DateTime.Now;
            Log.I(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void End(Guid guid, object obj = null)
        {
            Log.MethodEnd(LogLevel.INFO, guid, obj);
        }

        /// <summary>
        /// Logs an exception that was caught and let go, headed by where it came from.
        /// </summary>
        public static void acceptException(Exception ex) => Log.Exception(ex, ex.Source);

        /// <summary>
        /// Notes the start time under a new Guid, for the matching I(guid) and End calls.
        /// </summary>
        public Guid Start(object obj = null)
        {
            var guid = Guid.NewGuid();
            Log.startList[guid] = DateTime.Now;
            return guid;
        }
    }
}
