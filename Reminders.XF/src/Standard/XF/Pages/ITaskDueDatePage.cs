using System;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Due date picker page; SelectedAction gets the picked date and all-day flag.
	/// </summary>
	public interface ITaskDueDatePage
	{
		Action<DateTime, bool> SelectedAction { set; }
		void SetDate(DateTime dueDate, bool allDay);
	}
}
