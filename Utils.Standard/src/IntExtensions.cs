/*
 * Extension methods on lists and collections that take further items to add; AddUniqueBy also
 * takes a predicate comparing two T values.
 */
namespace Utils
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public static class IntExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddUnique<T>(this IList<T> self, IEnumerable<T> items)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddUniqueBy<T>(this ICollection<T> source, Func<T, T, bool> predicate, IEnumerable<T> items)
        {
        }
    }
}
