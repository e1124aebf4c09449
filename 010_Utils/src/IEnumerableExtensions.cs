using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Utils
{
	/// <summary>
	/// Gives ForEach to any IEnumerable, not only List.
	/// </summary>
	public static class IEnumerableExtensions
	{
        /// <summary>
        /// Empty body: the sequence is never enumerated and the action never runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
		{
			
		}

	}
}
