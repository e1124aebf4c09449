using Calendar.Standard.Repositories;

namespace Calendar.Repositories
{
	/// <summary>
	/// The calendar event repository backed by EventKit.
	/// </summary>
	public interface INativeCalendarEventRepository : ICalendarEventRepository
	{
	}
}
