[assembly: Xamarin.Forms.Dependency(typeof(Utils.ResizeImageHelper))]

namespace Utils
{
	/// <summary>
	/// The iOS IResizeImageHelper.
	/// </summary>
	public class ResizeImageHelper : IResizeImageHelper
	{
	}
}
