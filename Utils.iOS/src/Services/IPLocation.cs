[assembly: Xamarin.Forms.Dependency(typeof(Utils.IPLocation))]

namespace Utils
{
	/// <summary>
	/// The iOS IIPLocation.
	/// </summary>
	public class IPLocation : IIPLocation
	{
	}
}
