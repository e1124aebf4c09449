[assembly: Xamarin.Forms.Dependency(typeof(Utils.JsonHelper))]

namespace Utils
{
	/// <summary>
	/// The iOS IJsonHelper.
	/// </summary>
	public class JsonHelper : IJsonHelper
	{
	}
}
