/*
 * A ForEach call on a Dictionary binds to this overload, which is more specific than the
 * IEnumerable one.
 */
namespace Utils
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    public static class DictionaryExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForEach<T, U>(this Dictionary<T, U> list, Action<KeyValuePair<T, U>> action)
		{
			
		}
	}
}
