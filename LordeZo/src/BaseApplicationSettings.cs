/*
 * Holds three display settings for an application: a background colour, and whether it runs
 * fullscreen in portrait and in landscape. Each public property writes straight to its private
 * field with no check, so any value, null included for the colour, is stored as given.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo
{
	public class BaseApplicationSettings
	{
		/// <summary>
		/// DebuggerBrowsable Never hides these fields from the debugger's variable windows.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		RGBA _backgroundColor;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _fullscreenPortrait;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _fullscreenLandscape;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseApplicationSettings()
		{
		}

		#region Properties
		public RGBA BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _backgroundColor = value; }
		}

		public bool FullscreenPortrait
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _fullscreenPortrait = value; }
		}

		public bool FullscreenLandscape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _fullscreenLandscape = value; }
		}
		#endregion
	}
}
