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
        /// Runs the action on each item of the sequence, in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
		{
			foreach (var item in enumeration)
				action(item);
		}

	}
}
