// Stands in for Xamarin.iOS' native-size types (System.nint, System.nfloat) on a plain .NET host.
namespace System
{
}
