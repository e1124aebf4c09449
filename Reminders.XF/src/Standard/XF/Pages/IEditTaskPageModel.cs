using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calendar;
using LordeZo;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Model of the task edit page: the task's fields, its alerts and repeat rules, load and save.
	/// </summary>
	public interface IEditTaskPageModel
	{
		string Id { get; set; }
		string Title { get; set; }
		bool Completed { get; set; }
		DateTime CompletedDate { get; set; }
		DateTime DueDate { get; set; }
		bool AllDay { get; set; }
		Reminders.PCL.ReminderPriority Priority { get; set; }
		string Notes { get; set; }
		bool HasDueDate { get; set; }
		bool HasDueDateBinding { get; set; }
		string ListId { get; set; }
		RGBA ListColor { get; }
		string ListTitle { get; }
		bool TitleCapitalizeWord { get; }
		void AddAlert(AlertModel model);
		void RemoveAlert(AlertModel model);
		void AddRepeatRule(RepeatRuleModel model);
		Task LoadAsync(string id);
		void LoadTasksAlerts(string id);
		void LoadRepeatRules();
		Func<Task<bool>> Save { get; }
	}
}
