/*
 * Extension on DateTime that takes an end date and an action receiving DateTime values.
 */
namespace Utils
{
    using System;
    using System.Runtime.CompilerServices;

    public static class DateTimeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IterateDays(this DateTime fromDate, DateTime toDate, Action<DateTime> action)
        {
        }
    }
}
