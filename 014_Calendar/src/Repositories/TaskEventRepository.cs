using System;
using System.Collections.Generic;
using System.Linq;
using LordeZo;
using AutoMapper;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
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
		/// Keeps one reminder per due date, title and list, only for groups with no start dates and
		/// exactly one reminder titled ReminderService.TITLE.
		/// </summary>
		void RemoveDuplicates(List<EKReminder> reminders)
		{
			var unique = reminders
				.GroupBy(x => new {Date = x.DueDateComponents, Title = x.Title, List = x.Calendar.CalendarIdentifier})
				.Where(x => x.Count(y => y.StartDateComponents != null) == 0)
				.Where(x => x.Count(y => y.Title == ReminderService.TITLE) == 1).Select(x=>x.First())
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
				x.DueDateComponents.Date.LocalDateTime > to);
		}

		public void Save()
		{
		}
	}
}
