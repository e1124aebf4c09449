using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calendar.Standard.Constants;
using Calendar.Standard.Domain;
using Reminders.Standard;
using Reminders.Standard.Repositories;
using Reminders.Standard.XF.Pages.TasksByList;

namespace Calendar.Standard.Repositories
{
	/// <summary>
	/// The calendars (and reminder lists) the device holds.
	/// </summary>
	public interface ICalendarRepository
	{
	}

	/// <summary>
	/// Events of the device calendars.
	/// </summary>
	public interface ICalendarEventRepository
	{
		Task<List<CalendarEvent>> GetByDateRange (DateTime from, DateTime to, List<string> excludeList = null);

		Task<List<CalendarEventAttachment>> GetAttachments (string id);
	}

	/// <summary>
	/// Events made from the contacts' birthdays and other yearly dates.
	/// </summary>
	public interface IContactEventRepository
	{
		Task<List<CalendarEvent>> GetEvents (DateTime controllerDate, Service service);

		Task<List<CalendarEvent>> GetBirthdays (DateTime controllerDate, Service service);

		Person Person (Person person);

		/// <summary>
		/// Reads the contacts again.
		/// </summary>
		void Reload ();
	}

	/// <summary>
	/// Tasks kept in the reminder lists.
	/// </summary>
	public interface ITaskEventRepository
	{
		Task<IEnumerable<TaskModel>> FetchTaskList (TasksByListQueryModel query);

		Task<TaskEvent> FetchAsync (string id);

		void Save (TaskEvent task);

		void Delete (TaskEvent task);
	}
}
