/*
 * Declares tracking in three shapes: a named event with a value dictionary, a single key and
 * value, or TrackMethod with any arguments.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Utils.Standard.Helpers
{
    public interface IAnalyticsHelper
    {
        /// <summary>
        /// Both parameters default to null, so TrackEvent() can be called with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackEvent(string name = null, Dictionary<string, string> values = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Track(string name, string key, string value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackMethod(params object[] args);
    }
}
