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
		readonly List<AlertModel> alerts = new List<AlertModel>();
		readonly List<RepeatRuleModel> repeatRules = new List<RepeatRuleModel>();
		
		public string Id
		{
			set => SetProperty(value);
		}

		public string Title
		{
			set => SetProperty(value);
		}

		public bool Completed
		{
			set => SetProperty(value);
		}

		public DateTime CompletedDate
		{
			set => SetProperty(value);
		}

		public DateTime DueDate 
		{ 
			set => SetProperty(value); 
		}

		public bool AllDay 
		{   
			set => SetProperty(value); 
		}

		public Reminders.PCL.ReminderPriority Priority { set => SetProperty(value); }

		public string Url { set => SetProperty(value); }

		public string Notes { set => SetProperty(value); }

		/// <summary>
		/// Turning the due date off resets DueDate to the current time rather than leaving the old
		/// value.
		/// </summary>
		public bool HasDueDate
		{
			set
			{
				SetProperty(value);
				if (value == false)
				{
					DueDate = DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Writes go through HasDueDate, so they get the same reset of DueDate.
		/// </summary>
		public bool HasDueDateBinding
		{
			set => HasDueDate = value;
		}

		/// <summary>
		/// Returns the live list, not a copy; AddAlert and RemoveAlert change the same instance.
		/// </summary>
		public List<AlertModel> Alerts { get => alerts; }

		public List<RepeatRuleModel> RepeatRules { get => repeatRules; }

		public string ListId 
		{ 
			set => SetProperty(value);
		}

		public RGBA ListColor { set => SetProperty(value); }

		public string ListTitle { set => SetProperty(value); }

		public string ListSubtitle { set => SetProperty(value); }

		/// <summary>
		/// Formats the stored DueDate value on each read.
		/// </summary>
		public string DueDateText 
		{ 
			get 
			{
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

		public void AddAlert(AlertModel model)
		{
			alerts.Add(model);
		}

		public void RemoveAlert(AlertModel model)
		{
			// Removes only the first equal item. An item not in the list leaves it unchanged.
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
