using Calendar.Standard.Repositories;
using EventKit;

namespace Calendar.Repositories
{
	/// <summary>
	/// The calendar event repository backed by EventKit.
	/// </summary>
	public interface INativeCalendarEventRepository : ICalendarEventRepository
	{
		EKEvent GetById (string id);

		void Remove (EKEvent ev);
	}
}
