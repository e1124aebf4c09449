using Calendar.Repositories;
using Utils;

namespace Calendar
{
	/// <summary>
	/// The calendar helper, made with the calendar repository the container holds.
	/// </summary>
	public class iOSCalendarHelper : CalendarHelper
	{
		public iOSCalendarHelper () : base (ContainerResolver.Resolve<INativeCalendarRepository> ())
		{
		}
	}
}
