using System;
using System.Threading.Tasks;
using Calendar.Standard.Repositories;
using Reminders.Standard;
using Utils.XF.Pages;

namespace Reminder
{
    /// <summary>
    /// Makes tasks in the reminder lists and opens them.
    /// </summary>
    public interface ITaskHelper
    {
        Task<TaskEvent> CreateTaskAsync(string calendarId, string title, bool completed, DateTime? dueDate);

        void OpenTask(TaskEvent task);
    }

    public class TaskHelper : ITaskHelper
    {
        ITaskEventRepository _repository;

        public TaskHelper(ITaskEventRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// A new all-day task in the list, saved.
        /// </summary>
        public Task<TaskEvent> CreateTaskAsync(string calendarId, string title, bool completed, DateTime? dueDate)
        {
            var task = new TaskEvent { CalendarIdString = calendarId, Title = title, IsCompleted = completed, DueDate = dueDate, IsAllDay = true };
            _repository.Save(task);
            return Task.FromResult(task);
        }

        /// <summary>
        /// Shows the task in the task editor, as the task list does.
        /// </summary>
        public void OpenTask(TaskEvent task)
        {
            var page = PageHelper.ResolvePage<Reminders.Standard.XF.Pages.IEditTaskPage>();
            page.Edit(task.IdString);
            this.PresentPage(page);
        }
    }
}
