// Stands in for Xamarin.iOS' CoreGraphics drawing types (CGContext, CGPath, CGColor, CGColorSpace
// and their enums) on a plain .NET host. Nothing is painted: the context keeps its graphics state
// (colours, line width, alpha, transform, current path) so callers can read it back.
using System;
using System.Collections.Generic;

namespace CoreGraphics
{
	public enum CGPathDrawingMode
	{
		Fill,
		EOFill,
		Stroke,
		FillStroke,
		EOFillStroke,
	}

	public enum CGLineCap
	{
		Butt,
		Round,
		Square,
	}

	public enum CGLineJoin
	{
		Miter,
		Round,
		Bevel,
	}

	public class CGColorSpace : IDisposable
	{
		public static CGColorSpace CreateDeviceRGB () => new CGColorSpace ();

		public nint Components => 3;

		public void Dispose () { }
	}

	public class CGColor : IDisposable
	{
		readonly nfloat [] components;

		public CGColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			components = new [] { red, green, blue, alpha };
		}

		public CGColor (nfloat red, nfloat green, nfloat blue) : this (red, green, blue, 1) { }

		public CGColor (nfloat gray, nfloat alpha) : this (gray, gray, gray, alpha) { }

		public CGColor (CGColor source, nfloat alpha) : this (source.components [0], source.components [1], source.components [2], alpha) { }

		public CGColor (CGColorSpace colorspace, nfloat [] components) : this (components [0], components [1], components [2], components.Length > 3 ? components [3] : 1) { }

		public IntPtr Handle => IntPtr.Zero;

		// Red, green, blue and alpha, each 0..1.
		public nfloat [] Components => (nfloat []) components.Clone ();

		public nint NumberOfComponents => components.Length;

		public nfloat Alpha => components [3];

		public CGColorSpace ColorSpace => new CGColorSpace ();

		public static bool operator == (CGColor c1, CGColor c2) => Equals (c1, c2);

		public static bool operator != (CGColor c1, CGColor c2) => !Equals (c1, c2);

		public override bool Equals (object obj) => obj is CGColor other && System.Linq.Enumerable.SequenceEqual (components, other.components);

		public override int GetHashCode () => ((components [0].GetHashCode () * 397 ^ components [1].GetHashCode ()) * 397 ^ components [2].GetHashCode ()) * 397 ^ components [3].GetHashCode ();

		public void Dispose () { }
	}

	public class CGPath : IDisposable
	{
		// Points of the path in order; subpaths are not told apart.
		internal readonly List<CGPoint> points = new List<CGPoint> ();

		public CGPath () { }

		public CGPath (CGPath reference) { points.AddRange (reference.points); }

		public static CGPath FromRoundedRect (CGRect rectangle, nfloat cornerWidth, nfloat cornerHeight)
		{
			var path = new CGPath ();
			path.AddRect (rectangle);
			return path;
		}

		public bool IsEmpty => points.Count == 0;

		public CGPoint CurrentPoint => points.Count == 0 ? CGPoint.Empty : points [points.Count - 1];

		public CGRect BoundingBox {
			get {
				if (points.Count == 0)
					return CGRect.Empty;
				double l = double.MaxValue, t = double.MaxValue, r = double.MinValue, b = double.MinValue;
				foreach (var p in points) {
					l = Math.Min (l, p.X);
					t = Math.Min (t, p.Y);
					r = Math.Max (r, p.X);
					b = Math.Max (b, p.Y);
				}
				return new CGRect (l, t, r - l, b - t);
			}
		}

		public void MoveToPoint (nfloat x, nfloat y) => points.Add (new CGPoint (x, y));

		public void MoveToPoint (CGPoint point) => points.Add (point);

		public void AddLineToPoint (nfloat x, nfloat y) => points.Add (new CGPoint (x, y));

		public void AddLineToPoint (CGPoint point) => points.Add (point);

		public void AddLines (CGPoint [] points) => this.points.AddRange (points);

		public void AddRect (CGRect rect)
		{
			points.Add (new CGPoint (rect.GetMinX (), rect.GetMinY ()));
			points.Add (new CGPoint (rect.GetMaxX (), rect.GetMinY ()));
			points.Add (new CGPoint (rect.GetMaxX (), rect.GetMaxY ()));
			points.Add (new CGPoint (rect.GetMinX (), rect.GetMaxY ()));
		}

		// The arc's start and end points stand for it.
		public void AddArc (nfloat x, nfloat y, nfloat radius, nfloat startAngle, nfloat endAngle, bool clockwise)
		{
			points.Add (new CGPoint (x + radius * Math.Cos (startAngle), y + radius * Math.Sin (startAngle)));
			points.Add (new CGPoint (x + radius * Math.Cos (endAngle), y + radius * Math.Sin (endAngle)));
		}

		public void CloseSubpath ()
		{
		}

		public bool ContainsPoint (CGPoint point, bool eoFill) => BoundingBox.Contains (point);

		public void Dispose () { }
	}

	public class CGContext : IDisposable
	{
		sealed class State
		{
			public CGColor FillColor;
			public CGColor StrokeColor;
			public nfloat LineWidth = 1;
			public nfloat Alpha = 1;
			public CGAffineTransform Transform = CGAffineTransform.MakeIdentity ();
			public State Copy () => (State) MemberwiseClone ();
		}

		State state = new State ();
		readonly Stack<State> saved = new Stack<State> ();
		CGPath path = new CGPath ();
		static long lastHandle;

		public CGContext ()
		{
			Handle = (IntPtr) System.Threading.Interlocked.Increment (ref lastHandle);
		}

		public IntPtr Handle { get; }

		public CGColor FillColor => state.FillColor;

		public CGColor StrokeColor => state.StrokeColor;

		public nfloat LineWidth => state.LineWidth;

		public nfloat Alpha => state.Alpha;

		public CGAffineTransform GetCTM () => state.Transform;

		public bool IsPathEmpty () => path.IsEmpty;

		public void SaveState () => saved.Push (state.Copy ());

		public void RestoreState ()
		{
			if (saved.Count > 0)
				state = saved.Pop ();
		}

		public void SetFillColor (CGColor color) => state.FillColor = color;

		public void SetFillColor (nfloat red, nfloat green, nfloat blue, nfloat alpha) => state.FillColor = new CGColor (red, green, blue, alpha);

		public void SetStrokeColor (CGColor color) => state.StrokeColor = color;

		public void SetStrokeColor (nfloat red, nfloat green, nfloat blue, nfloat alpha) => state.StrokeColor = new CGColor (red, green, blue, alpha);

		public void SetLineWidth (nfloat w) => state.LineWidth = w;

		public void SetAlpha (nfloat alpha) => state.Alpha = alpha;

		public void ConcatCTM (CGAffineTransform transform) => state.Transform = CGAffineTransform.Multiply (transform, state.Transform);

		public void TranslateCTM (nfloat tx, nfloat ty) => ConcatCTM (CGAffineTransform.MakeTranslation (tx, ty));

		public void ScaleCTM (nfloat sx, nfloat sy) => ConcatCTM (CGAffineTransform.MakeScale (sx, sy));

		public void MoveTo (nfloat x, nfloat y) => path.MoveToPoint (x, y);

		public void AddLineToPoint (nfloat x, nfloat y) => path.AddLineToPoint (x, y);

		public void AddArc (nfloat x, nfloat y, nfloat radius, nfloat startAngle, nfloat endAngle, bool clockwise) =>
			path.AddArc (x, y, radius, startAngle, endAngle, clockwise);

		public void AddRect (CGRect rect) => path.AddRect (rect);

		public void AddPath (CGPath path) => this.path.AddLines (path.points.ToArray ());

		public void ClosePath () => path.CloseSubpath ();

		// Drawing and clipping use up the current path.
		public void DrawPath (CGPathDrawingMode mode) => path = new CGPath ();

		public void FillPath () => path = new CGPath ();

		public void StrokePath () => path = new CGPath ();

		public void Clip () => path = new CGPath ();

		public void FillRect (CGRect rect) { }

		public void StrokeRect (CGRect rect) { }

		public void Dispose () { }
	}
}
