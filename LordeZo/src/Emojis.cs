/*
 * Gives named access to emoji characters as strings. Each getter builds a new string on every call
 * with char.ConvertFromUtf32. A code point above 0xFFFF comes back as a surrogate pair of two
 * chars, and one below it as a single char.
 */
using System.Runtime.CompilerServices;

namespace LordeZo
{
	public static class Emojis
	{
		public static string AlarmBell
		{
		  [MethodImpl(MethodImplOptions.NoInlining)]
		  get { return char.ConvertFromUtf32(0x1F514); }
		}

		public static string Pin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F4CC); }
		}

		public static string ContactHead
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F464); }
		}


		public static string RepeatSwirl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F501); }
		}

		public static string Attachment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F4CE); }
		}

		public static string Birthday
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F382); }
		}

		/// <summary>
		/// 0x274c, 0x2705 and 0x26AB lie below 0x10000, so RedX, Tick and Circle return one-char
		/// strings. AlarmBell, for example, has Length 2 while RedX has Length 1.
		/// </summary>
		public static string RedX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x274c); }
		}

		public static string Trash
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F5D1); }
		}

		public static string RightIndicator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x1F539); }
		}

		public static string Tick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x2705); }
		}

		public static string Circle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return char.ConvertFromUtf32(0x26AB); }
		}
	}
}
