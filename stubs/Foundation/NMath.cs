// Stands in for Xamarin.iOS's System.NMath: maths constants as nfloat.
namespace System
{
	public static class NMath
	{
		public static readonly nfloat PI = (nfloat) Math.PI;
	}
}
