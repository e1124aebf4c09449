[assembly: Xamarin.Forms.Dependency(typeof(Utils.SimpleStack))]

namespace Utils
{
	/// <summary>
	/// The iOS ISimpleStack.
	/// </summary>
	public class SimpleStack : ISimpleStack
	{
	}
}
