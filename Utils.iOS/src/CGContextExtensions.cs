/*
 * Groups extension methods that can be called on a CGContext. Each takes a target rectangle; the
 * overloads add colours, alpha, line width, corner radius, square-end flags and a drawing mode
 * defaulting to FillStroke.
 */
using CoreGraphics;
using UIKit;

namespace Utils
{
	public static class CGContextExtensions
	{
		public static void DrawRoundRect(
			this CGContext context,
			CGRect rect,
			UIColor color,
			float innerAlpha = 1,
			float lineWidth = 0,
			float radius = 5,
			bool leftEndSquare = false,
			bool rightEndSquare = false,
			CGPathDrawingMode drawingMode = CGPathDrawingMode.FillStroke)
		{
		}

		public static void DrawRoundRect(this CGContext context, CGRect rect, float lineWidth = 1, float radius = 5)
		{
		}

		public static void DrawVerticalGradient(this CGContext ctx, CGRect rect, UIColor from, UIColor to)
		{
		}

		public static void DrawHorizontalGradient(this CGContext ctx, CGRect rect, UIColor from, UIColor to)
		{
		}
	}
}
