[assembly: Xamarin.Forms.Dependency(typeof(Utils.MathsHelper))]

namespace Utils
{
	/// <summary>
	/// The iOS IMathsHelper.
	/// </summary>
	public class MathsHelper : IMathsHelper
	{
	}
}
