[assembly: Xamarin.Forms.Dependency(typeof(Utils.ViewStreamHelper))]

namespace Utils
{
	/// <summary>
	/// The iOS IViewStreamHelper.
	/// </summary>
	public class ViewStreamHelper : IViewStreamHelper
	{
	}
}
