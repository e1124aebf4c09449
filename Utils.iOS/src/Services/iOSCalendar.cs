[assembly: Xamarin.Forms.Dependency(typeof(Utils.iOSCalendar))]

namespace Utils
{
	/// <summary>
	/// The iOS ICalendar.
	/// </summary>
	public class iOSCalendar : ICalendar
	{
	}
}
