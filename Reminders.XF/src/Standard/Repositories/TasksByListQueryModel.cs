using System;

namespace Reminders.Standard.Repositories
{
	/// <summary>
	/// Asks for the tasks of one list: CalendarId is the list, Start the first day and Dated the
	/// day the tasks are shown for.
	/// </summary>
	public class TasksByListQueryModel
	{
		public string CalendarId { get; set; }
		public DateTime Dated { get; set; }
		public DateTime Start { get; set; }
	}
}
