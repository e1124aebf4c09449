// Stands in for Xamarin.iOS' native-size types (System.nint, System.nfloat) on a plain .NET host.
// nint is C#'s own native int; nfloat is a 64-bit floating value with Xamarin.iOS' conversions:
// implicit from the integer types and float, explicit from double, implicit to double.
using System.Globalization;

namespace System
{
	[Serializable]
	public struct nfloat : IComparable, IComparable<nfloat>, IEquatable<nfloat>, IFormattable
	{
		readonly double v;

		public nfloat (float value) { v = value; }
		public nfloat (double value) { v = value; }

		public static readonly nfloat MaxValue = (nfloat) double.MaxValue;
		public static readonly nfloat MinValue = (nfloat) double.MinValue;
		public static readonly nfloat Epsilon = (nfloat) double.Epsilon;
		public static readonly nfloat NaN = (nfloat) double.NaN;
		public static readonly nfloat PositiveInfinity = (nfloat) double.PositiveInfinity;
		public static readonly nfloat NegativeInfinity = (nfloat) double.NegativeInfinity;
		public static readonly int Size = 8;

		public static implicit operator nfloat (sbyte value) => new nfloat ((double) value);
		public static implicit operator nfloat (byte value) => new nfloat ((double) value);
		public static implicit operator nfloat (short value) => new nfloat ((double) value);
		public static implicit operator nfloat (ushort value) => new nfloat ((double) value);
		public static implicit operator nfloat (char value) => new nfloat ((double) value);
		public static implicit operator nfloat (int value) => new nfloat ((double) value);
		public static implicit operator nfloat (uint value) => new nfloat ((double) value);
		public static implicit operator nfloat (long value) => new nfloat ((double) value);
		public static implicit operator nfloat (ulong value) => new nfloat ((double) value);
		public static implicit operator nfloat (float value) => new nfloat ((double) value);
		public static explicit operator nfloat (double value) => new nfloat (value);
		public static explicit operator nfloat (decimal value) => new nfloat ((double) value);

		public static implicit operator double (nfloat value) => value.v;
		public static explicit operator float (nfloat value) => (float) value.v;
		public static explicit operator decimal (nfloat value) => (decimal) value.v;
		public static explicit operator sbyte (nfloat value) => (sbyte) value.v;
		public static explicit operator byte (nfloat value) => (byte) value.v;
		public static explicit operator short (nfloat value) => (short) value.v;
		public static explicit operator ushort (nfloat value) => (ushort) value.v;
		public static explicit operator char (nfloat value) => (char) value.v;
		public static explicit operator int (nfloat value) => (int) value.v;
		public static explicit operator uint (nfloat value) => (uint) value.v;
		public static explicit operator long (nfloat value) => (long) value.v;
		public static explicit operator ulong (nfloat value) => (ulong) value.v;
		public static explicit operator nint (nfloat value) => (nint) value.v;
		public static explicit operator nuint (nfloat value) => (nuint) value.v;
		public static implicit operator nfloat (nint value) => new nfloat ((double) value);
		public static implicit operator nfloat (nuint value) => new nfloat ((double) value);

		public static nfloat operator + (nfloat v1) => v1;
		public static nfloat operator - (nfloat v1) => new nfloat (-v1.v);
		public static nfloat operator ++ (nfloat v1) => new nfloat (v1.v + 1);
		public static nfloat operator -- (nfloat v1) => new nfloat (v1.v - 1);
		public static nfloat operator + (nfloat l, nfloat r) => new nfloat (l.v + r.v);
		public static nfloat operator - (nfloat l, nfloat r) => new nfloat (l.v - r.v);
		public static nfloat operator * (nfloat l, nfloat r) => new nfloat (l.v * r.v);
		public static nfloat operator / (nfloat l, nfloat r) => new nfloat (l.v / r.v);
		public static nfloat operator % (nfloat l, nfloat r) => new nfloat (l.v % r.v);
		public static bool operator == (nfloat l, nfloat r) => l.v == r.v;
		public static bool operator != (nfloat l, nfloat r) => l.v != r.v;
		public static bool operator < (nfloat l, nfloat r) => l.v < r.v;
		public static bool operator > (nfloat l, nfloat r) => l.v > r.v;
		public static bool operator <= (nfloat l, nfloat r) => l.v <= r.v;
		public static bool operator >= (nfloat l, nfloat r) => l.v >= r.v;

		public static bool IsNaN (nfloat f) => double.IsNaN (f.v);
		public static bool IsInfinity (nfloat f) => double.IsInfinity (f.v);
		public static bool IsPositiveInfinity (nfloat f) => double.IsPositiveInfinity (f.v);
		public static bool IsNegativeInfinity (nfloat f) => double.IsNegativeInfinity (f.v);
		public static nfloat Parse (string s) => new nfloat (double.Parse (s, CultureInfo.CurrentCulture));
		public static bool TryParse (string s, out nfloat result)
		{
			var ok = double.TryParse (s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d);
			result = new nfloat (d);
			return ok;
		}

		public int CompareTo (nfloat value) => v.CompareTo (value.v);
		public int CompareTo (object value)
		{
			if (value == null)
				return 1;
			if (!(value is nfloat other))
				throw new ArgumentException ("Argument must be of type nfloat.");
			return v.CompareTo (other.v);
		}
		public bool Equals (nfloat obj) => v.Equals (obj.v);
		public override bool Equals (object obj) => obj is nfloat other && v.Equals (other.v);
		public override int GetHashCode () => v.GetHashCode ();
		public override string ToString () => v.ToString ();
		public string ToString (string format) => v.ToString (format);
		public string ToString (IFormatProvider provider) => v.ToString (provider);
		public string ToString (string format, IFormatProvider provider) => v.ToString (format, provider);
	}
}
