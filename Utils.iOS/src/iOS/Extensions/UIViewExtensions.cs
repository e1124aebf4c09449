using CoreGraphics;
using Foundation;
using UIKit;
using System.Runtime.CompilerServices;

namespace Utils.iOS.Extensions
{
    public static class UIViewExtensions
    {
		/// <summary>
		/// Puts the top edge at top.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AlignTop(this UIView view, float top)
        {
            var frame = view.Frame;
            frame.Y = top;
            view.Frame = frame;
        }

		/// <summary>
		/// Puts the left edge at x.
		/// </summary>
		public static void AlignLeft(this UIView view, float left)
		{
			var frame = view.Frame;
			frame.X = left;
			view.Frame = frame;
		}

		/// <summary>
		/// Puts the right edge at right, keeping the left edge.
		/// </summary>
		public static void AlignRight(this UIView view, float right)
		{
			var frame = view.Frame;
			frame.Width = right - frame.X;
			view.Frame = frame;
		}

		/// <summary>
		/// Puts the bottom edge at bottom, keeping the top edge.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public static void AlignBottom(this UIView view, float bottom)
        {
            var frame = view.Frame;
            frame.Height = bottom - frame.Y;
            view.Frame = frame;
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AlignSuperview(this UIView view)
		{
			view.AlignSuperview(UIEdgeInsets.Zero);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AlignSuperview(this UIView view, UIEdgeInsets insets)
		{
			// Each inset moves its edge inward; for example, a 320-wide superview with a right
			// inset of 10 passes 310 to AlignRight. Superview must be set.
			view.AlignTop(0f + (float)insets.Top);
			view.AlignLeft(0f + (float)insets.Left);
			view.AlignRight((float)(view.Superview.Frame.Width - insets.Right));
			view.AlignBottom((float)(view.Superview.Frame.Height - insets.Bottom));
		}
    }
}
