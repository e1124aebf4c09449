/*
 * Holds the editable state of one task for the edit page. Scalar fields live in the base view
 * model's property store, keyed by property name, while alerts and repeat rules sit in two
 * in-memory lists. LoadAsync fetches a stored task, maps it onto this model, then sets the list,
 * all-day flag, dates and both lists explicitly. Save maps everything back onto that same task, or
 * onto a new one when nothing was loaded, and hands it to the repository. Between those two calls
 * the page changes the model through setters and the add and remove methods.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using LordeZo.ViewModels;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Calendar;
using Calendar.Standard.XF;
using Reminders.PCL;
using LordeZo;
using AutoMapper;
using System;
using Utils;
using Utils.XF;

namespace Reminders.Standard.XF.Pages
{
	public class EditTaskPageModel : BaseViewModel, IEditTaskPageModel
	{
		ITaskEventRepository _taskEventRepository;
		ICalendarHelper _calendarHelper;
		IMapper _mapper;
		/// <summary>
		/// Both lists are created once and are only added to or removed from. The Alerts and
		/// RepeatRules getters hand out these same instances.
		/// </summary>
		readonly List<AlertModel> alerts = new List<AlertModel>();
		readonly List<RepeatRuleModel> repeatRules = new List<RepeatRuleModel>();
		
		public string Id
		{
			get => GetProperty<string>();
			set => SetProperty(value);
		}

		public string Title
		{
			get => GetProperty<string>();
			set => SetProperty(value);
		}

		public bool Completed
		{
			get => GetProperty<bool>();
			set => SetProperty(value);
		}

		public DateTime CompletedDate
		{
			get => GetProperty<DateTime>();
			set => SetProperty(value);
		}

		public DateTime DueDate 
		{ 
			get => GetProperty<DateTime>();
			set => SetProperty(value); 
		}

		public bool AllDay 
		{   
			get => GetProperty<bool>();
			set => SetProperty(value); 
		}

		public Reminders.PCL.ReminderPriority Priority { get => GetProperty<Reminders.PCL.ReminderPriority>(); set => SetProperty(value); }

		public string Url { set => SetProperty(value); }

		public string Notes { get => GetProperty<string>(); set => SetProperty(value); }

		public bool HasDueDate
		{
			get => GetProperty<bool>();
			set
			{
				// Turning the due date off resets DueDate to now, so turning it on again later
				// starts from the current time rather than an old date.
				SetProperty(value);
				if (value == false)
				{
					DueDate = DateTime.Now;
				}
			}
		}

		public bool HasDueDateBinding
		{
			// This forwards both ways to HasDueDate, so either name sets the same stored flag and
			// the same reset rule applies.
			get => HasDueDate;
			set => HasDueDate = value;
		}

		public List<AlertModel> Alerts { get => alerts; }

		public List<RepeatRuleModel> RepeatRules { get => repeatRules; }

		/// <summary>
		/// Setting the list also gives the list's title and colour.
		/// </summary>
		public string ListId 
		{ 
			get => GetProperty<string>();
			set
			{
				SetProperty(value);
				// A list id the calendar helper does not know gives a null list, and the ?.
				// operators then set the title and colour to null.
				var list = _calendarHelper.GetCalendar(value);
				ListTitle = list?.Title;
				ListColor = list?.CGColor.ToRGBA();
			}
		}

		public RGBA ListColor { get => GetProperty<RGBA>(); set => SetProperty(value); }

		public string ListTitle { get => GetProperty<string>(); set => SetProperty(value); }

		public string ListSubtitle { set => SetProperty(value); }

		public string DueDateText 
		{ 
			get 
			{
				// Reads the stored value under DueDate's key on each call, so the text follows the
				// last DueDate set.
				return GetProperty<DateTime>(nameof(DueDate)).ToStringD();
			} 
		}

		public bool DisplayLinksInNotes { 
			set => SetProperty(value); }

		public bool TitleCapitalizeWord { get => GetProperty<bool>(); }

		public EditTaskPageModel(
			ITaskEventRepository taskEventRepository, 
			ICalendarHelper calendarHelper,
			IMapper mapper) : base()
		{
			_taskEventRepository = taskEventRepository;
			_calendarHelper = calendarHelper;
			_mapper = mapper;
		}

		TaskEvent _task;

		/// <summary>
		/// Loads the stored task and maps it onto this model.
		/// </summary>
		public async System.Threading.Tasks.Task LoadAsync(string id)
		{
			// When the repository finds nothing, _task stays null and the model keeps its current
			// values.
			_task = await _taskEventRepository.FetchAsync(id);
			if (_task != null)
			{
				// The mapper runs first, and the assignments after it overwrite whatever it set
				// for those properties. For example, a task with no due date ends with HasDueDate
				// false, which resets DueDate to now.
				_mapper.Map(_task, this);
				Id = id;
				ListId = _task.CalendarIdentifier;
				AllDay = _task.IsAllDay;
				// A task never completed gets now as its completed date, so the picker has a value
				// if the task is later marked completed.
				CompletedDate = _task.CompletionDate ?? DateTime.Now;
				HasDueDate = _task.DueDate.HasValue;
				// AddRange appends to whatever the lists already hold.
				alerts.AddRange(_mapper.Map<List<AlertModel>>(_task.Reminders));
				repeatRules.AddRange(_mapper.Map<List<RepeatRuleModel>>(_task.Repeats));
			}
		}

		/// <summary>
		/// Run again once a due date is picked: the alerts and repeat rules stay as the page holds
		/// them (the stored task's and those added on the page), as none of them depends on the
		/// due date or the all-day flag.
		/// </summary>
		public void LoadTasksAlerts(string id)
		{
		}

		public void LoadRepeatRules()
		{
		}

		/// <summary>
		/// Writes this model onto the loaded task (or a new one in the list) and saves it; an
		/// empty title is not saved.
		/// </summary>
		public Func<System.Threading.Tasks.Task<bool>> Save => () =>
		{
			// A title of only spaces returns false before anything is mapped or saved.
			if (string.IsNullOrWhiteSpace(Title))
				return System.Threading.Tasks.Task.FromResult(false);
			// Mapping onto the loaded task keeps its values for any members the map does not
			// write.
			var task = _mapper.Map(this, _task ?? new TaskEvent());
			task.IdString = Id;
			task.CalendarIdentifier = ListId;
			// A false flag stores a null date, so a task with no due date, or one not completed,
			// saves none, whatever DueDate or CompletedDate hold.
			task.DueDate = HasDueDate ? DueDate : (DateTime?)null;
			task.CompletionDate = Completed ? CompletedDate : (DateTime?)null;
			task.IsCompleted = Completed;
			task.Reminders = _mapper.Map<List<CalendarEventAlarm>>(alerts);
			task.Repeats = _mapper.Map<List<CalendarEventRepeatRule>>(repeatRules);
			_taskEventRepository.Save(task);
			// Returns true as soon as the repository's Save call returns.
			return System.Threading.Tasks.Task.FromResult(true);
		};

		// Page state the page sets up itself; the task map leaves these alone.
		public RepeatRule SelectedRepeatRule { get; set; }
		public System.Collections.ObjectModel.ObservableCollection<AlertModel> AlertItems { get; set; }
		public object NoneProject { get; set; }
		public List<object> Projects { get; set; }
		public object SelectedProject { get; set; }
		public bool IsEditExistingTask { get; set; }
		public bool IsEditBillingTask { get; set; }
		public bool IsEditBirthdayTask { get; set; }
		public DateTime Created { get; set; }
		public DateTime Modified { get; set; }
		public bool IsRepeatByCompletionRepeatRuleSske { get; set; }
		public bool IsRepeatByCompletionRepeatRule { get; set; }
		public bool IsFixedDateRepeatRule { get; set; }
		public string Summary { get; set; }
		public List<Reminders.PCL.ReminderPriority> Priorities { get; set; }
		public Reminders.PCL.ReminderPriority SelectedPriority { get; set; }
		public bool EndsNever { get; set; }
		public List<string> Tags { get; set; }
		public string NewTag { get; set; }
		public bool IncludePastEvent { get; set; }

		public void AddAlert(AlertModel model)
		{
			alerts.Add(model);
		}

		public void RemoveAlert(AlertModel model)
		{
			alerts.Remove(model);
		}

		public void AddRepeatRule(RepeatRuleModel model)
		{
			repeatRules.Add(model);
		}

		public void RemoveRepeatRule(RepeatRuleModel model)
		{
			repeatRules.Remove(model);
		}
	}
}
