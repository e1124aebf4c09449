using System;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Model of the completed date picker page.
	/// </summary>
	public interface ITaskCompletedDatePageModel
	{
		bool IsBusy { get; }
		DateTime Date { get; set; }
	}
}
