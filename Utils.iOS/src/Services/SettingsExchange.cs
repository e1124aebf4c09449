[assembly: Xamarin.Forms.Dependency(typeof(Utils.SettingsExchange))]

namespace Utils
{
	/// <summary>
	/// The iOS ISettingsExchange.
	/// </summary>
	public class SettingsExchange : ISettingsExchange
	{
	}
}
