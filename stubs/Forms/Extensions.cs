// Stands in for the conversion extensions of Xamarin.Forms.Platform.iOS: Forms colours, sizes and
// views to their native counterparts and back.
using System;
using CoreGraphics;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public static class ColorExtensions
	{
		public static UIColor ToUIColor(this Color color)
			=> new UIColor((nfloat)color.R, (nfloat)color.G, (nfloat)color.B, (nfloat)color.A);

		public static CGColor ToCGColor(this Color color) => color.ToUIColor().CGColor;

		public static Color ToColor(this CGColor color)
		{
			var c = color.Components;
			return c.Length >= 4 ? new Color(c[0], c[1], c[2], c[3]) : new Color(c[0], c[0], c[0], c[1]);
		}
	}

	public static class SizeExtensions
	{
		public static CGSize ToSizeF(this Size size) => new CGSize(size.Width, size.Height);
	}

	public static class LayoutExtensions
	{
		public static View ToView(this UIView view) => new NativeViewWrapper(view);
	}

	// A Forms view that stands for a native view.
	public class NativeViewWrapper : View
	{
		public NativeViewWrapper(UIView nativeView)
		{
			NativeView = nativeView;
		}

		public UIView NativeView { get; }
	}
}
