/*
 * Holds the due date, which starts at today, and the all-day flag that a due date page binds to.
 * Both setters go through SetField.
 */
using System;
using LordeZo.ViewModels;

namespace Reminders.Standard.XF.Pages
{
	public class TaskDueDatePageModel : BaseViewModel, ITaskDueDatePageModel
	{
		private DateTime _dueDate = DateTime.Today;
		public DateTime DueDate { get => _dueDate; set => SetField(ref _dueDate, value); }

		private bool _allDay = false;
		public bool AllDay { get => _allDay; set => SetField(ref _allDay, value); }

		public TaskDueDatePageModel() : base() {}

		public void SetDate(DateTime dueDate, bool allDay)
		{
			DueDate = dueDate;
			AllDay = allDay;
		}
	}
}
