using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LordeZo;
using AutoMapper;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Reminders.Standard;
using Reminders.Standard.Repositories;
using Reminders.Standard.XF.Pages.TasksByList;
using EventKit;
using Log = Utils.Log;
using Utils;

namespace Calendar.Repositories
{
	public class TaskEventRepository : ITaskEventRepository
	{
		IMapper _mapper;
		ILog _log;

		public TaskEventRepository(IMapper mapper, ILog log)
		{
			this._mapper = mapper;
            this._log = log;
		}

		/// <summary>
		/// Keeps one reminder per due date, title and list for the reminders titled
		/// ReminderService.TITLE with no start dates; every other reminder stays.
		/// </summary>
		void RemoveDuplicates(List<EKReminder> reminders)
		{
			var unique = reminders
				.GroupBy(x => new {Date = x.DueDateComponents, Title = x.Title, List = x.Calendar.CalendarIdentifier})
				.SelectMany(x => x.Count(y => y.StartDateComponents != null) == 0 && x.Key.Title == ReminderService.TITLE ? x.Take(1) : x)
				.ToList();
			reminders.Clear();
			reminders.AddRange(unique);
		}

		/// <summary>
		/// Drops reminders due after to, except those titled ReminderService.TITLE and those with
		/// no due date.
		/// </summary>
		void RemoveDueFutureDate(List<EKReminder> reminders, DateTime to)
		{
			reminders.RemoveAll(x =>
				x.Title != ReminderService.TITLE && x.DueDateComponents != null &&
				((DateTime) x.DueDateComponents.Date).ToLocalTime() > to);
		}

		public void Save()
		{
		}

		/// <summary>
		/// The tasks of the query's list, as list rows.
		/// </summary>
		public async Task<IEnumerable<TaskModel>> FetchTaskList(TasksByListQueryModel query)
		{
			var store = SharedEventStore.Store;
			var calendar = store.GetCalendar(query.CalendarId);
			if (calendar == null)
				return new List<TaskModel>();
			var reminders = await store.FetchRemindersAsync(store.PredicateForReminders(new[] { calendar })) ?? new EKReminder[0];
			return reminders.Select(r => _mapper.Map<TaskModel>(_mapper.Map<TaskEvent>(r))).ToList();
		}

		public Task<TaskEvent> FetchAsync(string id)
		{
			var reminder = SharedEventStore.Store.GetCalendarItem(id) as EKReminder;
			return Task.FromResult(reminder == null ? null : _mapper.Map<TaskEvent>(reminder));
		}

		/// <summary>
		/// Writes the task to its reminder in the task's list, creating the reminder when it does
		/// not exist yet; a task without a list keeps its reminder's, or goes to the default list.
		/// </summary>
		public void Save(TaskEvent task)
		{
			var store = SharedEventStore.Store;
			var reminder = (task.IdString == null ? null : store.GetCalendarItem(task.IdString) as EKReminder) ?? EKReminder.Create(store);
			reminder.Calendar = (task.CalendarIdString == null ? null : store.GetCalendar(task.CalendarIdString)) ?? reminder.Calendar ?? store.DefaultCalendarForNewReminders;
			_mapper.Map(task, reminder);
			if (!store.SaveReminder(reminder, true, out var error))
				_log.E(error?.LocalizedDescription);
			task.IdString = reminder.CalendarItemIdentifier;
		}

		public void Delete(TaskEvent task)
		{
			var store = SharedEventStore.Store;
			if (task.IdString != null && store.GetCalendarItem(task.IdString) is EKReminder reminder)
				if (!store.RemoveReminder(reminder, true, out var error))
					_log.E(error?.LocalizedDescription);
		}
	}
}
