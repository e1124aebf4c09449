// Stands in for Xamarin.iOS' CoreGraphics geometry (CGPoint, CGSize, CGRect, CGAffineTransform)
// on a plain .NET host.
using System;

namespace CoreGraphics
{
	public struct CGPoint : IEquatable<CGPoint>
	{
		public nfloat X;
		public nfloat Y;

		public CGPoint (nfloat x, nfloat y) { X = x; Y = y; }
		public CGPoint (double x, double y) { X = (nfloat) x; Y = (nfloat) y; }
		public CGPoint (float x, float y) { X = x; Y = y; }

		public static bool operator == (CGPoint l, CGPoint r) => l.X == r.X && l.Y == r.Y;
		public static bool operator != (CGPoint l, CGPoint r) => !(l == r);

		public bool Equals (CGPoint other) => this == other;
		public override bool Equals (object obj) => obj is CGPoint p && this == p;
		public override int GetHashCode () => X.GetHashCode () * 397 ^ Y.GetHashCode ();
		public override string ToString () => $"{{X={X}, Y={Y}}}";
	}

	public struct CGSize : IEquatable<CGSize>
	{
		public nfloat Width;
		public nfloat Height;

		public static readonly CGSize Empty;

		public CGSize (nfloat width, nfloat height) { Width = width; Height = height; }
		public CGSize (double width, double height) { Width = (nfloat) width; Height = (nfloat) height; }
		public CGSize (float width, float height) { Width = width; Height = height; }

		public bool IsEmpty => Width == 0 && Height == 0;

		public static bool operator == (CGSize l, CGSize r) => l.Width == r.Width && l.Height == r.Height;
		public static bool operator != (CGSize l, CGSize r) => !(l == r);

		public bool Equals (CGSize other) => this == other;
		public override bool Equals (object obj) => obj is CGSize s && this == s;
		public override int GetHashCode () => Width.GetHashCode () * 397 ^ Height.GetHashCode ();
		public override string ToString () => $"{{Width={Width}, Height={Height}}}";
	}

	public struct CGRect : IEquatable<CGRect>
	{
		nfloat x, y, width, height;

		public static readonly CGRect Empty;

		public CGRect (nfloat x, nfloat y, nfloat width, nfloat height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public CGRect (double x, double y, double width, double height) : this ((nfloat) x, (nfloat) y, (nfloat) width, (nfloat) height) { }

		public CGRect (float x, float y, float width, float height) : this ((nfloat) x, (nfloat) y, (nfloat) width, (nfloat) height) { }

		public CGRect (CGPoint location, CGSize size) : this (location.X, location.Y, size.Width, size.Height) { }

		public nfloat X { get => x; set => x = value; }
		public nfloat Y { get => y; set => y = value; }
		public nfloat Width { get => width; set => width = value; }
		public nfloat Height { get => height; set => height = value; }

		public nfloat Left => x;
		public nfloat Top => y;
		public nfloat Right => x + width;
		public nfloat Bottom => y + height;

		public CGPoint Location { get => new CGPoint (x, y); set { x = value.X; y = value.Y; } }
		public CGSize Size { get => new CGSize (width, height); set { width = value.Width; height = value.Height; } }


		public nfloat GetMinX () => width < 0 ? x + width : x;
		public nfloat GetMidX () => x + width / 2;
		public nfloat GetMaxX () => width < 0 ? x : x + width;
		public nfloat GetMinY () => height < 0 ? y + height : y;
		public nfloat GetMidY () => y + height / 2;
		public nfloat GetMaxY () => height < 0 ? y : y + height;

		public bool Contains (CGPoint pt) => pt.X >= GetMinX () && pt.X < GetMaxX () && pt.Y >= GetMinY () && pt.Y < GetMaxY ();

		/// <summary>
		/// The result is not normalized first and can go negative: a width of 10 inset by 6 gives a
		/// width of -2 here, where CoreGraphics' CGRectInset gives a null rectangle.
		/// </summary>
		public CGRect Inset (nfloat dx, nfloat dy) => new CGRect (x + dx, y + dy, width - 2 * dx, height - 2 * dy);

		public static bool operator == (CGRect l, CGRect r) => l.x == r.x && l.y == r.y && l.width == r.width && l.height == r.height;
		public static bool operator != (CGRect l, CGRect r) => !(l == r);

		public bool Equals (CGRect other) => this == other;
		public override bool Equals (object obj) => obj is CGRect r && this == r;
		public override int GetHashCode () => ((x.GetHashCode () * 397 ^ y.GetHashCode ()) * 397 ^ width.GetHashCode ()) * 397 ^ height.GetHashCode ();
		public override string ToString () => $"{{X={x},Y={y},Width={width},Height={height}}}";
	}

	public struct CGAffineTransform
	{
		public nfloat xx, yx, xy, yy, x0, y0;

		public CGAffineTransform (nfloat xx, nfloat yx, nfloat xy, nfloat yy, nfloat x0, nfloat y0)
		{
			this.xx = xx;
			this.yx = yx;
			this.xy = xy;
			this.yy = yy;
			this.x0 = x0;
			this.y0 = y0;
		}

		public static CGAffineTransform MakeScale (nfloat sx, nfloat sy) => new CGAffineTransform (sx, 0, 0, sy, 0, 0);
	}
}
