using System;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Completed date picker page; SelectedAction gets the picked date.
	/// </summary>
	public interface ITaskCompletedDatePage
	{
		Action<DateTime> SelectedAction { set; }
		void SetDate(DateTime date);
	}
}
