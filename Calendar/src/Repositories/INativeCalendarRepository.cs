using Calendar.Standard.Repositories;
using EventKit;

namespace Calendar.Repositories
{
    /// <summary>
    /// Adds EventKit access to the calendar repository: calendars by id, the default calendar and
    /// the store.
    /// </summary>
    public interface INativeCalendarRepository : ICalendarRepository
    {
        EKCalendar GetNativeCalendar(string id);

        EKCalendar DefaultNativeCalendar { get; }

        EKEventStore Store { get; }
    }
}
