/*
 * View model behind the task list page. It loads one list's tasks for a date from the task
 * repository, maps them to TaskModel rows and exposes them as TaskList, along with quick-add state
 * and a Toggle command. LoadAsync records ListId and Date, and SeedTaskList, Reload and QuickAdd
 * reuse them afterwards, so LoadAsync must run first. Load, reload, sort and delete all replace
 * TaskList with a new collection. QuickAdd is the exception: it inserts into the current
 * collection and then reloads.
 */
using Calendar.Standard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Utils;
using Utils.Standard;
using Reminders.Standard.Repositories;
using Calendar.Standard.Domain;
using LordeZo.ViewModels;
using LordeZo;
using System.Runtime.CompilerServices;
using Reminders.XF;
using AutoMapper;

namespace Reminders.Standard.XF.Pages.TasksByList
{
	public class TasksByListPageModel : BaseViewModel, ITasksByListPageModel
	{
		public RGBA HeaderTextColor => AppRGBA.White;
		public RGBA HeaderBackgroundColor => AppRGBA.SecondaryColor;
		public RGBA HeaderNumberColor => AppRGBA.PrimaryColor;

		private DateTime _date;
		public DateTime Date { get => _date; set => SetField(ref _date, value); }

		private string _title;
		public string Title { set => SetField(ref _title, value); }

		private string _listId;
		public string ListId { get => _listId; private set => SetField(ref _listId, value); }

		private ObservableRangeCollection<TaskModel> _taskList;
		public ObservableRangeCollection<TaskModel> TaskList { get => _taskList; private set => SetField(ref _taskList, value); }

		private TaskSortOrder _sortOrder;
		/// <summary>
		/// Setting the order sorts at once. Any value that no case in Sort matches reloads the list
		/// from the repository instead.
		/// </summary>
		public TaskSortOrder SortOrder { set { _sortOrder = value; Sort(null); } }

		private string _quickAddTitle;
		public string QuickAddTitle { get => _quickAddTitle; set => SetField(ref _quickAddTitle, value); }
		private int _quickAddDueDate;
		public int QuickAddDueDate { set => SetField(ref _quickAddDueDate, value); }
		private ILog _logger;
		public ILog _log { set => _logger = value; }
		Calendar.Standard.Repositories.ITaskEventRepository _taskEventRepository;
		Calendar.ICalendarHelper _calendarHelper;
		IMapper _mapper;

		public TasksByListPageModel(Calendar.Standard.Repositories.ITaskEventRepository taskEventRepository, Calendar.ICalendarHelper calendarHelper, IMapper mapper)
		{
			_logger = new Logger();
			_logger.D("init");

			_taskEventRepository = taskEventRepository;
			_calendarHelper = calendarHelper;
			_mapper = mapper;
			// The row is written onto its stored task, so what the row does not hold (notes, alarms) stays.
			Toggle = new Xamarin.Forms.Command<TaskModel>(async t => { t.ToggleCompleted(); _taskEventRepository.Save(_mapper.Map(t, await _taskEventRepository.FetchAsync(t.Id))); });
		}

		public void Unsubscribe()
		{
			if (_taskList != null)
				_taskList.Dispose();
		}

		public System.Windows.Input.ICommand Toggle { get; }

		public async void Reload()
		{
			// ConfigureAwait(true) resumes on the captured context, so a Reload started on the UI
			// thread also replaces TaskList there.
			var list = await SeedTaskList(ListId, Date).ConfigureAwait(true);
			TaskList = new ObservableRangeCollection<TaskModel>(list);
		}

		/// <summary>
		/// Shows the tasks of list id for the date.
		/// </summary>
		public async Task LoadAsync(string id, DateTime date)
		{
			ListId = id;
			Date = date;
			// ListId is assigned before SeedTaskList runs, because the query reads _listId rather
			// than the id argument.
			TaskList = new ObservableRangeCollection<TaskModel>(await SeedTaskList(id, date));
		}

		private async Task<IEnumerable<TaskModel>> SeedTaskList(string id, DateTime date)
		{
			var list = (await _taskEventRepository.FetchTaskList(_mapper.Map<TasksByListQueryModel>(new TasksByListQueryModel
																	{ CalendarId = _listId, Dated = date, Start = date }))).ToList();
			// Title is open tasks over all tasks; for example, 3 open out of 5 gives "3/5".
			var dueTasksCount = list.Where(x => x.Completed == false).Count();
			Title = $"{dueTasksCount}/{list.Count}";

			// Each stored task is mapped to a new TaskModel row.
			return list.Select((t) => _mapper.Map<TaskModel>(t));
		}

		public void Sort(TaskModel model)
		{
			IEnumerable<TaskModel> filtered;

			// The filters work on the current TaskList, not on stored data. For example, after
			// IncompleteOnly, a CompletedOnly finds no rows until a reload. Every result is mapped
			// into new TaskModel instances.
			switch (_sortOrder)
			{
				case TaskSortOrder.IncompleteOnly:
					filtered = TaskList.Where(t => { return !t.Completed; });
					TaskList = new ObservableRangeCollection<TaskModel>(filtered.Select((a) => _mapper.Map<TaskModel>(a)));
					break;

				case TaskSortOrder.CompletedOnly:
					filtered = TaskList.Where(t => { return t.Completed; });
					TaskList = new ObservableRangeCollection<TaskModel>(filtered.Select((a) => _mapper.Map<TaskModel>(a)));
					break;

				case TaskSortOrder.PriorityHigh:
					// OrderByDescending is a stable sort, so tasks with equal priority keep their
					// current relative order.
					TaskList = new ObservableRangeCollection<TaskModel>(TaskList.OrderByDescending((a) => a.Priority).Select((a) => _mapper.Map<TaskModel>(a)));
					break;

				case TaskSortOrder.PriorityLow:
					TaskList = new ObservableRangeCollection<TaskModel>(TaskList.OrderBy((a) => a.Priority).Select((a) => _mapper.Map<TaskModel>(a)));
					break;

				default:
					Reload();
					break;
			}
		}

		public void Delete(TaskModel model)
		{
			// The repository delete comes first. The row with the same Id is then removed from a
			// copy, and First throws when no row has that Id.
			_taskEventRepository.Delete(_mapper.Map<TaskEvent>(model));

			var list = _taskList.ToList();
			var t = list.First(o => o.Id == model.Id);
			list.Remove(t);
			TaskList = new ObservableRangeCollection<TaskModel>(list);
		}

		public void QuickAdd()
		{
			// A null or empty title adds nothing.
			if (!string.IsNullOrEmpty(QuickAddTitle))
			{
				// The new task has an empty Id and belongs to the current list. It is all-day, due
				// on the day part of Date, and has normal priority.
				var newItem = new TaskModel { Title = QuickAddTitle,
						Completed = false, Id = string.Empty, CalendarId = _listId,
						Notes = string.Empty, AllDay = true,
						DueDate = Date.Date, Priority = (int)Priorities.Normal,
					};

				// The task is inserted at the top so it shows at once. The Reload queued on the
				// main thread then replaces the whole list with repository data.
				TaskList.Insert(0, newItem);
				_taskEventRepository.Save(_mapper.Map<TaskEvent>(newItem));
				// Clearing the title also empties the entry bound to it.
				QuickAddTitle = string.Empty;

				Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
					Reload();
				});
			}
		}
	}
}
