using System.Collections.Generic;
using System.Threading.Tasks;
using Calendar.Standard.Domain;

namespace Calendar.Standard.Repositories
{
	/// <summary>
	/// The calendars (and reminder lists) the device holds.
	/// </summary>
	public interface ICalendarRepository
	{
	}

	/// <summary>
	/// Tasks kept in the reminder lists.
	/// </summary>
	public interface ITaskEventRepository
	{
		Task<IEnumerable<TaskEvent>> FetchTaskList (TasksByListQueryModel query);

		void Save (TaskEvent task);

		void Delete (TaskEvent task);
	}
}
