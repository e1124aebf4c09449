/*
 * Extension methods on List types.
 */
namespace Utils
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public static class ListExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLine(this List<string> list, string logLine, params object[] arg)
        {
        }

        /// <summary>
        /// List&lt;T&gt; has its own instance ForEach, which C# prefers over extensions, so
        /// list.ForEach(...) on a List&lt;T&gt; binds there, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForEach<T>(this List<T> list, Action<T> action)
        {
        }
    }
}
