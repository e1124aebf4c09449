[assembly: Xamarin.Forms.Dependency(typeof(Utils.iOSReminders))]

namespace Utils
{
	/// <summary>
	/// The iOS IReminders.
	/// </summary>
	public class iOSReminders : IReminders
	{
	}
}
