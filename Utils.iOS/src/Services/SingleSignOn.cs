[assembly: Xamarin.Forms.Dependency(typeof(Utils.SingleSignOn))]

namespace Utils
{
	/// <summary>
	/// The iOS ISingleSignOn.
	/// </summary>
	public class SingleSignOn : ISingleSignOn
	{
	}
}
