/*
 * Describes the app and platform details a platform layer supplies: version strings, name, id,
 * store link and current orientation. It also covers checking text for links and controlling the
 * status bar's visibility, colour and tint. The interface fixes only the member shapes, leaving
 * the behaviour to implementations.
 */
using System;
using System.Runtime.CompilerServices;
using LordeZo.Enums;

namespace LordeZo.Helpers
{
	public interface IAppHelper
	{
		string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		string ShortVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		string AppId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		Uri AppStoreUri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		DeviceOrientations DeviceOrientation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool StringContainsLinks(string text);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void HideStatusBar(bool hide);

		/// <summary>
		/// Takes an RGBA, so the alpha comes with the colour.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetStatusBarColor(RGBA color);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetStatusBarTintLight(bool light);
	}
}
