// Stands in for Xamarin.iOS' CoreGraphics drawing types (CGContext, CGPath, CGColor,
// CGPathDrawingMode and CGBlendMode) on a plain .NET host. Nothing is painted: drawing and path
// calls do nothing; a colour keeps its components. For tests, a context keeps the rectangles filled
// and the labels' texts written in it (Drawn).
using System;
using System.Collections.Generic;

namespace CoreGraphics
{
	public enum CGPathDrawingMode
	{
		Fill,
		Stroke = 2,
		FillStroke,
	}

	public class CGColor : IDisposable
	{
		readonly nfloat [] components;

		public CGColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			components = new [] { red, green, blue, alpha };
		}

		// Red, green, blue and alpha, each 0..1.
		public nfloat [] Components => (nfloat []) components.Clone ();


		public static bool operator == (CGColor c1, CGColor c2) => Equals (c1, c2);

		public static bool operator != (CGColor c1, CGColor c2) => !Equals (c1, c2);

		public override bool Equals (object obj) => obj is CGColor other && System.Linq.Enumerable.SequenceEqual (components, other.components);

		public override int GetHashCode () => ((components [0].GetHashCode () * 397 ^ components [1].GetHashCode ()) * 397 ^ components [2].GetHashCode ()) * 397 ^ components [3].GetHashCode ();

		public void Dispose () { }
	}

	public class CGPath : IDisposable
	{
		public static CGPath FromRoundedRect (CGRect rectangle, nfloat cornerWidth, nfloat cornerHeight) => new CGPath ();

		public void MoveToPoint (nfloat x, nfloat y) { }

		public void AddLineToPoint (nfloat x, nfloat y) { }

		public void Dispose () { }
	}

	public enum CGBlendMode
	{
		Normal,
		SourceIn
	}

	public class CGContext : IDisposable
	{
		static long lastHandle;

		public CGContext ()
		{
			Handle = (IntPtr) System.Threading.Interlocked.Increment (ref lastHandle);
		}

		public IntPtr Handle { get; }

		CGColor fillColor;
		nfloat alpha = 1;

		/// For tests: in order, each rectangle filled with the fill colour and alpha then set, and each
		/// label's text written (UILabel.DrawText) with its rectangle.
		public List<(CGRect Rect, CGColor Color, nfloat Alpha, string Text)> Drawn { get; } = new List<(CGRect, CGColor, nfloat, string)> ();

		public void SaveState () { }

		public void SetBlendMode (CGBlendMode mode) { }

		public void SetFillColor (CGColor color) { fillColor = color; }

		public void SetStrokeColor (CGColor color) { }

		public void SetLineWidth (nfloat w) { }

		public void SetAlpha (nfloat alpha) { this.alpha = alpha; }

		public void ConcatCTM (CGAffineTransform transform) { }

		public void MoveTo (nfloat x, nfloat y) { }

		public void AddLineToPoint (nfloat x, nfloat y) { }

		public void AddArc (nfloat x, nfloat y, nfloat radius, nfloat startAngle, nfloat endAngle, bool clockwise) { }

		public void AddRect (CGRect rect) { }

		public void AddPath (CGPath path) { }

		public void ClosePath () { }

		public void DrawPath (CGPathDrawingMode mode) { }

		public void FillPath () { }

		public void StrokePath () { }

		public void Clip () { }

		public void FillRect (CGRect rect) { Drawn.Add ((rect, fillColor, alpha, null)); }

		public void Dispose () { }
	}
}
