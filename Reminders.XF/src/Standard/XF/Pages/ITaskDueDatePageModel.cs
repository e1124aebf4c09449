using System;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Model of the due date picker page.
	/// </summary>
	public interface ITaskDueDatePageModel
	{
		DateTime DueDate { get; set; }
		bool AllDay { get; set; }
	}
}
