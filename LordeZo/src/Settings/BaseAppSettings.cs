/*
 * Holds app-wide settings: install date and id, fullscreen flags per orientation, background
 * colour and log level. Setup is virtual and does nothing here, so a subclass may override it.
 * Every property writes straight to its field with no check.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LordeZo.Settings
{
	public class BaseAppSettings
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DateTime _installDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _installId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _fullScreenPortrait;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _fullScreenLandscape;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		RGBA _backgroundColor;
		/// <summary>
		/// Uses the LogLevel enum, whereas LogLine stores its level as a string.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		LordeZo.Logging.LogLevel _logLevel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Setup()
		{
		}
		
		#region Properties
		public DateTime InstallDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _installDate = value; }
		}

		public Guid InstallId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _installId = value; }
		}

		public bool FullScreenPortrait
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _fullScreenPortrait = value; }
		}

		public bool FullScreenLandscape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _fullScreenLandscape = value; }
		}

		public RGBA BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _backgroundColor = value; }
		}

		public LordeZo.Logging.LogLevel LogLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _logLevel = value; }
		}
		#endregion
	}

}
