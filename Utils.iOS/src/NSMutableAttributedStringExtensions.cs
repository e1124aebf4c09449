/*
 * Extends NSMutableAttributedString with DrawString, which takes x, y, a maximum width and a
 * maximum height; its body runs no statements.
 */
using System;
using Foundation;
using CoreGraphics;
using System.Runtime.CompilerServices;
using UIKit;

namespace Utils
{
	public static class NSMutableAttributedStringExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawString(this NSMutableAttributedString text, nfloat x, nfloat y, nfloat maxWidth, nfloat maxHeight)
		{
		}
	}
}
