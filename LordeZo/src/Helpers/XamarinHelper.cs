using System;
using System.Linq;

namespace LordeZo.Helpers
{
	/// <summary>
	/// Enum helpers for the pickers.
	/// </summary>
	public static class XamarinHelper
	{
		/// <summary>
		/// The values of T in declaration order, less those in exclude (which may be null).
		/// </summary>
		public static T[] EnumGetValues<T>(T[] exclude) where T : Enum
		{
			return Enum.GetValues(typeof(T)).Cast<T>().Where(x => exclude == null || !exclude.Contains(x)).ToArray();
		}
	}
}
