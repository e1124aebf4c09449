/*
 * Offers a generic extension method callable on any reference-type value, given the name of the
 * parameter it came from.
 */
using System.Runtime.CompilerServices;

namespace LordeZo.Extensions
{
    public static class ClassExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowIfNull<T>(this T obj, string paramName)
            where T : class
        {
        }
    }
}
