using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AutoMapper;
using Calendar;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// The task's first repeat rule as the edit page shows it, or null when it has none.
	/// </summary>
	public class TaskRepeatRuleResolver : IValueResolver<TaskEvent, EditTaskPageModel, RepeatRule>
	{
		public RepeatRule Resolve(TaskEvent source, EditTaskPageModel destination, RepeatRule destMember, ResolutionContext context)
		{
			var rule = source.Repeats?.FirstOrDefault();
			return rule == null ? null : context.Mapper.Map<RepeatRule>(rule);
		}
	}

	/// <summary>
	/// The task's alarms as the edit page's alert items.
	/// </summary>
	public class AlarmModelCollectionResolver : IValueResolver<TaskEvent, EditTaskPageModel, ObservableCollection<AlertModel>>
	{
		public ObservableCollection<AlertModel> Resolve(TaskEvent source, EditTaskPageModel destination, ObservableCollection<AlertModel> destMember, ResolutionContext context)
		{
			return new ObservableCollection<AlertModel>(context.Mapper.Map<List<AlertModel>>(source.Reminders));
		}
	}

	/// <summary>
	/// Tasks carry no project, so the edit page selects its "none" project.
	/// </summary>
	public class SelectedProjectResolver : IValueResolver<TaskEvent, EditTaskPageModel, object>
	{
		public object Resolve(TaskEvent source, EditTaskPageModel destination, object destMember, ResolutionContext context)
		{
			return destination.NoneProject;
		}
	}
}
