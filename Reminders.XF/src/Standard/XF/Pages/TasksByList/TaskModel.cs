/*
 * Row view model for one task in a list. It keeps the task's stored fields and derives display
 * values from them on every read. BorderColor comes from priority and completion, while
 * StatusColor and StatusText come from the due date measured against today. ToggleCompleted flips
 * completion and stamps or clears the completion date to match.
 */
using Calendar.Standard;
using Xamarin.Forms;
using Calendar.Standard.Domain;
using Calendar.Standard.ViewModels;
using LordeZo.ViewModels;
using System;
using LordeZo.XF;
using LordeZo;

namespace Reminders.Standard.XF.Pages.TasksByList
{
	public class TaskModel : BaseEventModel
	{
		private string _id;
		public string Id { get => _id; set => SetField(ref _id, value); }

		private string _calendarId;
		public string CalendarId { get => _calendarId; set => SetField(ref _calendarId, value); }

		private RGBA _color = null;
		public RGBA Color { set => SetField(ref _color, value); }

		public RGBA BorderColor
		{
			get
			{
				// Normal priority and completed tasks get a clear border. Otherwise a Low priority
				// is green and any other priority value is red.
				if ((Priority == (int)Priorities.Normal) || (Completed))
					return AppRGBA.ClearWithAlpha0;
				else
					return (Priority == (int)Priorities.Low) ? AppRGBA.GreenWithAlpha : AppRGBA.RedWithAlpha;
			}
		}

		/// <summary>
		/// Title of the list the task belongs to; the caller fills it in after mapping.
		/// </summary>
		private string _taskList;
		public string TaskList { get => _taskList; set => SetField(ref _taskList, value); }

		private int _subTaskCount;
		public int SubTaskCount { get => _subTaskCount; set => SetField(ref _subTaskCount, value); }

		private int _completedSubTaskCount;
		public int CompletedSubTaskCount { get => _completedSubTaskCount; set => SetField(ref _completedSubTaskCount, value); }

		private string _title;
		public string Title { get => _title; set => SetField(ref _title, value); }

		public RGBA StatusColor
		{
			get
			{
				if (Completed)
					return AppRGBA.LightGreyWithAlpha;
				else
				{
					if (DueDate.HasValue)
					{
						// The time parts are dropped on both sides, so this counts whole days. For
						// example: due today gives 0 (yellow), yesterday gives -1 (red), two days
						// out gives 2 (yellow), and three days out gives 3 (black).
						var days = (DueDate.Value.Date - DateTime.Today).TotalDays;

						if (days < 0)
							return AppRGBA.Red;
						else if (days < 3)
							return AppRGBA.Yellow;
					}

					// Undated tasks and tasks due three or more days ahead are black.
					return AppRGBA.Black;
				}
			}
		}

		private string _notes;
		public string Notes { set => SetField(ref _notes, value); }

		private int _priority = (int)Priorities.Normal;
		public int Priority { get => _priority; set => SetField(ref _priority, value); }

		private bool _completed;
		public bool Completed { get => _completed; set => SetField(ref _completed, value); }

		/// <summary>
		/// Indicates whether the task is all day task
		/// </summary>
		private bool _allDay;
		public bool AllDay { set => SetField(ref _allDay, value); }

		/// <summary>
		/// Gets or sets the due date of the todo item.
		/// </summary>
		private DateTime? _dueDate;
		public DateTime? DueDate { get => _dueDate; set => SetField(ref _dueDate, value); }

		/// <summary>
		/// Gets or sets a date that identifies when an item was completed.
		/// </summary>
		private DateTime? _completionDate;
		public DateTime? CompletionDate { get => _completionDate; set => SetField(ref _completionDate, value); }

		/// <summary>
		/// Empty for completed tasks and for tasks with no due date; otherwise the due date as
		/// relative text.
		/// </summary>
		public string StatusText { get => (!(Completed) && (DueDate.HasValue)) ? DueDate.Value.AsRelativeDate() : string.Empty; }

		public void ToggleCompleted()
		{
			Completed = !Completed;
			// A newly completed task gets today's date without a time part; a reopened task gets
			// null.
			CompletionDate = (Completed) ? DateTime.Today : (DateTime?)null;
		}

		/// <summary>
		/// Converted from Title on each read, so the value follows the current Title.
		/// </summary>
		public FormattedString FormattedTitle { get => (FormattedString)Title;  }
	}
}
