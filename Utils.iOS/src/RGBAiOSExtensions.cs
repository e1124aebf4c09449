/*
 * Converts colours between the app's RGBA type, with 0 to 255 channels and an alpha already in 0
 * to 1, and the UIKit, CoreGraphics and Xamarin.Forms types, which use 0 to 1 for every channel.
 */
using CoreGraphics;
using UIKit;

namespace LordeZo
{
	/// <summary>
	/// Conversions between RGBA and the UIKit, CoreGraphics and Xamarin.Forms colours.
	/// </summary>
	public static class RGBAiOSExtensions
	{
		public static UIColor ToUIColor(this RGBA color)
		{
			return UIColor.FromRGBA(color.R / 255f, color.G / 255f, color.B / 255f, color.A);
		}

		public static RGBA ToRGBA(this Xamarin.Forms.Color color)
		{
			return new RGBA((int)(color.R * 255), (int)(color.G * 255), (int)(color.B * 255), (float)color.A);
		}

		public static RGBA ToRGBA(this CGColor color)
		{
			var c = color.Components;
			// Expects four components in red, green, blue, alpha order; channels are truncated, so
			// 0.5 gives 127.
			return new RGBA((int)(c[0] * 255), (int)(c[1] * 255), (int)(c[2] * 255), (float)c[3]);
		}
	}
}
