/*
 * Renders PopupBackgroundView and, on each draw, clips the graphics context to a fixed triangle
 * with its apex at (50, 0) and its base from (0, 50) to (100, 50).
 */
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using Utils.XF.Views;
using System.Runtime.CompilerServices;
using UIKit;

[assembly: ExportRenderer(typeof(Utils.XF.Views.PopupBackgroundView), typeof(Utils.Renderers.PopupBackgroundViewRenderer))]

namespace Utils.Renderers
{
	public class PopupBackgroundViewRenderer : VisualElementRenderer<PopupBackgroundView>
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public PopupBackgroundViewRenderer ()
		{

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void Draw(CoreGraphics.CGRect rect)
		{
			var current = UIColor.Clear.CGColor;
			var context = UIGraphics.GetCurrentContext();

			using (CoreGraphics.CGPath path = new CoreGraphics.CGPath())
			{
				path.MoveToPoint(50, 0);
				path.AddLineToPoint(100, 50);
				path.AddLineToPoint(0, 50);
				path.AddLineToPoint(50, 0);
				context.AddPath(path);
				// Clip intersects the context's clip with the triangle and clears the current
				// path, so the path can be disposed straight after.
				context.Clip();
			}
		}
	}
}
