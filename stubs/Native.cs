// Stands in for Xamarin.iOS' native-size types (System.nint, System.nfloat) on a plain .NET host.
// nint is C#'s own native int; nfloat is a 64-bit floating value with Xamarin.iOS' conversions:
// implicit from the integer types and float, explicit from double, implicit to double.
namespace System
{
	[Serializable]
	public struct nfloat : IComparable, IComparable<nfloat>, IEquatable<nfloat>, IFormattable
	{
		/// <summary>
		/// Always a double here; Xamarin.iOS' nfloat holds a float on 32-bit devices, so rounding
		/// and MaxValue differ there.
		/// </summary>
		readonly double v;

		public nfloat (float value) { v = value; }
		public nfloat (double value) { v = value; }

		public static readonly nfloat MaxValue = (nfloat) double.MaxValue;

		public static implicit operator nfloat (int value) => new nfloat ((double) value);
		public static implicit operator nfloat (long value) => new nfloat ((double) value);
		public static implicit operator nfloat (float value) => new nfloat ((double) value);
		public static explicit operator nfloat (double value) => new nfloat (value);

		public static implicit operator double (nfloat value) => value.v;
		public static explicit operator float (nfloat value) => (float) value.v;
		public static explicit operator int (nfloat value) => (int) value.v;
		public static explicit operator long (nfloat value) => (long) value.v;
		public static explicit operator nint (nfloat value) => (nint) value.v;
		public static implicit operator nfloat (nint value) => new nfloat ((double) value);

		public static nfloat operator - (nfloat v1) => new nfloat (-v1.v);
		public static nfloat operator + (nfloat l, nfloat r) => new nfloat (l.v + r.v);
		public static nfloat operator - (nfloat l, nfloat r) => new nfloat (l.v - r.v);
		public static nfloat operator * (nfloat l, nfloat r) => new nfloat (l.v * r.v);
		public static nfloat operator / (nfloat l, nfloat r) => new nfloat (l.v / r.v);
		public static bool operator == (nfloat l, nfloat r) => l.v == r.v;
		public static bool operator != (nfloat l, nfloat r) => l.v != r.v;
		public static bool operator < (nfloat l, nfloat r) => l.v < r.v;
		public static bool operator > (nfloat l, nfloat r) => l.v > r.v;
		public static bool operator <= (nfloat l, nfloat r) => l.v <= r.v;
		public static bool operator >= (nfloat l, nfloat r) => l.v >= r.v;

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
		public string ToString (string format, IFormatProvider provider) => v.ToString (format, provider);
	}
}
