[assembly: Xamarin.Forms.Dependency(typeof(Utils.PhotoStabiliser))]

namespace Utils
{
	/// <summary>
	/// Photo stabiliser service; Register fetches it from DependencyService.
	/// </summary>
	public class PhotoStabiliser
	{
	}
}
