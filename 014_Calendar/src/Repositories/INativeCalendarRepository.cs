using Calendar.Standard.Repositories;
using EventKit;

namespace Calendar.Repositories
{
    /// <summary>
    /// Adds native EventKit access on top of the shared calendar repository.
    /// </summary>
    public interface INativeCalendarRepository : ICalendarRepository
    {
        EKCalendar FetchNative(string id);

        EKEventStore Store { get; }
    }
}
