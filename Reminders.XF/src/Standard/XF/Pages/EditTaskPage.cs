/*
 * Builds the task editor page as a table of sections for the title, list, due date, alerts, repeat
 * rules, priority and notes. Each row reads and writes the shared page model through setter and
 * getter pairs. Rows that need more input push a picker page and give it a callback that writes
 * the result back into the model. Any change that alters which sections appear calls SetupPage,
 * which clears the toolbar and runs Build again from the model's current state. Save asks the
 * model to store the task, and only on success closes the page and runs Saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LordeZo.ViewModels;
using AutoMapper;
using Calendar;
using CalendarRepeatRule = Calendar.RepeatRuleModel;
using Calendar.Standard.XF;
using Reminders.Standard.XF.Pages;
using Xamarin.Forms;
using LordeZo;
using Calendar.Standard.XF.Pages;
using Calendar.Standard.Repositories;
using Utils;
using Utils.Standard;
using Utils.Standard.Container;
using Utils.XF;
using Utils.XF.Pages;

namespace Reminders.Standard.XF.Pages
{
	public partial class EditTaskPage : BaseRowPage, IEditTaskPage, IEditTaskDetailsPage
	{		
		StackLayout _alertStack;
		StackLayout _repeatStack;
		IEditTaskPageModel _model;
		IPageHelper _pageHelper;
		IContainerHelper _containerHelper;

		public EditTaskPage(IEditTaskPageModel model, IPageHelper pageHelper, IContainerHelper containerHelper) : base()
		{
			_model = model;
			_pageHelper = pageHelper;
			_containerHelper = containerHelper;
			Padding = new Thickness(0); 
			Build();
		}

		void Build()
		{
			TableRoot root = new TableRoot();

			// A null date from the spinner becomes the current time, so the model's DueDate is
			// never left unset. Both explicit settings end up in HasDueDate, since
			// HasDueDateBinding only forwards to it, and turning either off also resets DueDate to
			// now.
			Cell dueDatePicker = new DateSpinnerCell("DueDatePickerTitle".Translate("Reminders"), 
											  Setting.Create((DateTime? d) => _model.DueDate = d ?? DateTime.Now, 
																() => _model.DueDate))
											   {
											   		ExplicitFalseSetting = Setting.Create((bool yn) => _model.HasDueDateBinding = yn, 
														() => _model.HasDueDateBinding),
													ExplicitTrueSetting = Setting.Create((bool yn) => _model.HasDueDate = yn, 
														() => _model.HasDueDate)
											   };
			// A tap on the due date row opens the due date page.
			dueDatePicker.Tapped += (sender, e) => SelectDueDate();

			// The title entry stores trimmed text, so surrounding spaces never reach the model.
			// Its text prediction is bound to the model's TitleCapitalizeWord.
			Cell titleCellLayout = new Utils.XF.EntryCell("Title".Translate(), 
											Setting.Create((string t) => _model.Title = t.Trim(), 
															() => _model.Title),
											new SettingsBinding.BindCommandData(ename: nameof(_model.TitleCapitalizeWord), 
													bindingSource: _model, 
													property: Entry.IsTextPredictionEnabledProperty)
											)
				{
					Title = "Completed",
					IsSwitchSensitive = true,
					IsOn = _model.Completed,
					OnSetting = Setting.Create((bool b) => { 
						_model.Completed = b;
						SetupPage();
					}, 
															() => _model.Completed)
				};

			// The cell's own getter is empty. The list title and colour shown come from ListTitle
			// and ListColor, which the model fills whenever ListId is set.
			Cell listCellLayout = new LinkCell_old<LordeZo.IView, string>("List".Translate("Reminders"),
					Setting.Create((t) =>
						{
							_model.ListId = t;
						},
						() => string.Empty),
					getSubTitle: () => _model.ListTitle,
					getColor: () => _model.ListColor,
					subTitleColor: Color.Gray,
					subTitleBold: false,
					subTitleSize: 14, 
					show: (view) => { 
						// The lists page opens in selection mode, and a picked list goes straight
						// into ListId.
						TaskListsPage page = _containerHelper.GetInstance<TaskListsPage>();
						page.Selectable = true;
						page.SelectedAction = (t) => _model.ListId = t; 
						_pageHelper.PushAsync(page);
					}
				)
				{
					HeightRequest = 50
				};

			// The stack holds one Add Alert row. Tapping it opens a fresh alert editor, and saving
			// an alert there rebuilds this page.
			_alertStack = new StackLayout
			{
				Children = 
				{
					LinkCellFromPage<LordeZo.IView, string>.Create(
						"Add Alert".Translate("Reminders"),
								Setting.Create((string s) => AddAlert(),
												() => {
													return string.Empty;
												})
					)
				}
			};

			ViewCell alertCellLayout = new ViewCell
			{
				View = _alertStack
			};

			// The repeat row opens the rule picker, and a rule picked there reaches the model
			// through EditRepeatRule.
			_repeatStack = new StackLayout
			{
				Children = 
				{
					LinkCellFromPage<LordeZo.IView, string>.Create(
						"Add" .Translate("Reminders"),
								Setting.Create((string s) => AddRepeatRule(),
												() => {
													return string.Empty;
												})
					)
				}
			};
			ViewCell repeatRuleLayout = new ViewCell
			{
				View = _repeatStack
			};

			// The priority page writes its pick into the model through Selected, and the TextCell
			// passed in shows the None priority.
			Cell priorityCellLayout = new LinkCell_old<LordeZo.IView, Reminders.PCL.ReminderPriority>("Priority".Translate(),
					Setting.Create((t) =>
							{
								_model.Priority = t;
							},
							() => _model.Priority),
					new TextCell { Text = Reminders.PCL.ReminderPriority.None.ToStringEnum() },
					show: (view) => _pageHelper.PushAsync(new ReminderPriorityPage { Selected = (p) => _model.Priority = p}));

			// The cell's own setting does nothing, so notes travel only through the page's Setter
			// and Getter, which point at the model's Notes.
			NotesPage notesPage = _containerHelper.GetInstance<NotesPage>();
			Cell notesCellLayout = new LinkCell_old<LordeZo.IView, string>("Notes".Translate(),
					Setting.Create((t) => { }, 
											() => string.Empty),
					notesPage);
			notesPage.Setter = (t) => _model.Notes = t;
			notesPage.Getter = () => _model.Notes;
			notesPage.ModelBindingProperty = TextCell.TextProperty;
			notesPage.ModelBindingSource = _model;

			// The subtitle shows the completed date formatted by ToStringD, and tapping the row
			// opens the completed-date picker.
			Cell completedDateCellLayout = new LinkCell_old<LordeZo.IView, DateTime>(
					"Completed Date".Translate(),
							Setting.Create((DateTime completedDate) => _model.CompletedDate = completedDate, 
													() => _model.CompletedDate),
							getSubTitle: () => _model.CompletedDate.ToStringD(),
							subTitleColor: Color.Gray,
							subTitleBold: false,
							subTitleSize: 14,
							show: (view) => SelectCompletedDate()
				);

			TableSection titleSection = null;
			TableSection datesSection = null; 
			TableSection listSection = null;
			TableSection alertsSection = null;
			TableSection repeatRulesSection = null;
			TableSection prioritySection = null;
			TableSection notesSection = null;

			// New tasks keep this title, while an existing task (Id set) shows its own title with
			// a capital first letter.
			Title = "New Task";

			// The two branches differ only in the repeat rules section, which is made just for a
			// task that has an Id. For a new task it stays null, and the null check below leaves
			// it out.
			if (_model.Id != null)
			{
				titleSection = new TableSection { titleCellLayout };
				datesSection = new TableSection { dueDatePicker }; 
				listSection = new TableSection { listCellLayout };
				alertsSection = new TableSection { alertCellLayout };
				repeatRulesSection = new TableSection { repeatRuleLayout };
				prioritySection = new TableSection { priorityCellLayout };
				notesSection = new TableSection { notesCellLayout };

				Title = _model.Title.StartCapitalized();	
			}
			else
			{
				titleSection = new TableSection { titleCellLayout };
				datesSection = new TableSection { dueDatePicker }; 
				listSection = new TableSection { listCellLayout };
				alertsSection = new TableSection { alertCellLayout };
				prioritySection = new TableSection { priorityCellLayout };
				notesSection = new TableSection { notesCellLayout };
			}

			// A completed task shows the title, completed date and notes, and an open one shows
			// the full set in this order.
			if (_model.Completed)
			{
				TableSection completedDateSection = new TableSection { completedDateCellLayout }; 
				root.Add(titleSection);
				root.Add(completedDateSection);
				root.Add(notesSection);
			}
			else
			{
				root.Add(titleSection);
				root.Add(listSection);	
				root.Add(datesSection);
				root.Add(alertsSection);
				if (repeatRulesSection != null)
					root.Add(repeatRulesSection);
				root.Add(prioritySection);
				root.Add(notesSection);
			}

			LinkSection = titleSection;

			// The save item runs Save, which closes the page only when the model accepts the task.
			ToolbarItems.Add(new ToolbarItem(null, "SaveToolbarIcon".Translate("Reminders"), 
				() =>
				{
					Save();
				}));

			TableView table = MakeTable();
			table.Root = root;
			Content = table; 
		}

		/// <summary>
		/// The list a new task goes into; setting it starts a new task due today in that list.
		/// </summary>
		public string Subject
		{
			get => _model.ListId;
			// For example, setting it to a list id calls Add, which clears Id and rebuilds, so the
			// page shows the New Task layout with no repeat rules section.
			set => Add(value, DateTime.Today);
		}

		/// <summary>
		/// Rebuilds the page from the model, for example after a load or a change of state.
		/// </summary>
		void SetupPage()
		{
			// Build adds a save item on every run, so clearing first keeps rebuilds from stacking
			// save buttons.
			ToolbarItems.Clear();
			Build();
		}

		// handles editing an existing task
		public void Edit(string id)
		{
			// Id is set before loading, so the rebuild that follows shows the existing-task
			// layout.
			_model.Id = id; 
			// The load runs off the UI thread, and ConfigureAwait(false) lets it resume on any
			// thread. The rebuild is therefore posted back to the main thread, where Xamarin.Forms
			// views may be changed.
			Task.Run(async () => 
			{
				await _model.LoadAsync(id).ConfigureAwait(false);
				Device.BeginInvokeOnMainThread(() => {
					SetupPage();
				});
			});
		}

		void SelectDueDate()
		{
			// The picker starts from the model's date and all-day flag, and its pick comes back
			// through SelectDueDate(date, allDay).
			TaskDueDatePage page = _containerHelper.GetInstance<TaskDueDatePage>(); 
			page.SelectedAction = (date, allDay) => SelectDueDate(date, allDay);
			page.SetDate(_model.DueDate, _model.AllDay);
			_pageHelper.PushAsync(page);
		}

		void AddAlert()
		{
			// A new alert starts with a date and without the all-day option.
			AddAlertImpl(new AlertModel { HasDate = true, ShowAllDay = false });
		}

		void AddRepeatRule()
		{
			RepeatRulePickerPage repeatPage = _containerHelper.GetInstance<RepeatRulePickerPage>();
			repeatPage.EditRepeat = (model) => EditRepeatRule(model);
			_pageHelper.PushAsync(repeatPage);
		}

		void SelectCompletedDate()
		{
			// The picker starts from the model's completed date, and its save item hands the
			// chosen date back through SelectCompletedDate(date).
			TaskCompletedDatePage page = _containerHelper.GetInstance<TaskCompletedDatePage>(); 
			page.SelectedAction = (date) => SelectCompletedDate(date);
			page.SetDate(_model.CompletedDate);
			_pageHelper.PushAsync(page);
		}

		void LoadAlerts()
		{
			_model.LoadTasksAlerts(_model.Id);
		}

		void LoadRepeatRules()
		{
			_model.LoadRepeatRules();
		}

		public void Add(string listId, DateTime due) 
		{
			// Clearing Id makes Build treat this as a new task. HasDueDate is set to true after
			// DueDate, so the given date stands, since only setting it to false resets the date.
			_model.Id = null;
			_model.ListId = listId;
			_model.DueDate = due;
			_model.HasDueDate = true;
			SetupPage();
		}

		/// <summary>
		/// Run once the task is saved.
		/// </summary>
		public Action Saved { get; set; }

		/// <summary>
		/// async void, so exceptions here are not seen by any caller.
		/// </summary>
		async void AddAlertImpl(AlertModel model) 
		{
			// The setup callback applies the alert model before the page is returned, and a null
			// model leaves the page at its defaults.
			AlertPage alert = _containerHelper.GetInstance<AlertPage>(
			setup: (p) => {
				if (model != null)
					p.SetModel(model); 
			}); 

			// A saved alert adds to the model and rebuilds the page, while a deleted one is only
			// removed from the model's list.
			alert.Saved = (a) => { _model.AddAlert(a); SetupPage(); };
			alert.Deleted = (a) => { _model.RemoveAlert(a); };
			await Navigation.PushAsync(alert);
		}

		void SelectDueDate(DateTime dueDate, bool allDay)
		{
			_model.AllDay = allDay; 
			_model.DueDate = dueDate; 
			// A picked date gives an undated task its due date.
			_model.HasDueDate = true;
			LoadAlerts();
			LoadRepeatRules();
		}

		/// <summary>
		/// The rule picked goes to the task; the picker closes and the page shows the rule.
		/// </summary>
		async void EditRepeatRule(Calendar.RepeatRuleModel model) 
		{
			_model.AddRepeatRule(model);
			await Navigation.PopAsync();
			SetupPage();
		}

		async void Save()
		{
			// The model returns false for a blank title, which leaves the page open with nothing
			// saved.
			if (await _model.Save() == true)
			{
				await Navigation.PopAsync();
				Saved?.Invoke();
			}
		}

		void SelectCompletedDate(DateTime completedDate)
		{
			// Only the model changes here, and the page is not rebuilt.
			_model.CompletedDate = completedDate;
		}
	}
}
