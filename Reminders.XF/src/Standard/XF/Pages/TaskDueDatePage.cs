/*
 * Shows a date picker for a task's due date in a framed row under a header, and reports each pick
 * through the action set in SelectedAction together with the model's current all-day flag. The
 * picker reads DueDate and AllDay one-way from the model, so SetDate updates the picker by
 * changing the model. SelectedAction has to be set before the user picks a date, because both pick
 * handlers call it directly.
 */
using System;
using Utils.XF.Pages;
using Xamarin.Forms;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using Utils;

namespace Reminders.Standard.XF.Pages
{
	public class TaskDueDatePage : BaseRowPage, ITaskDueDatePage
	{
		private Action<DateTime, bool> _selectedAction;
		private ITaskDueDatePageModel _model;
		public Action<DateTime, bool> SelectedAction { set => _selectedAction = value; }

		public TaskDueDatePage(ITaskDueDatePageModel model) : base()
		{
			NavigationBarTextColor = Xamarin.Forms.Color.White;
			NavigationBarBackgroundColor = AppRGBA.SecondaryColor.ToXFColor();

			_model = model;
			Build();
		}

		void Build()
		{
			Children.Add(new WellerelOptionsHeader("1 item Due"));
			var picker = new WellerelDatePicker();
			// The enhanced and the plain selection events both go to the same callback. In both
			// cases AllDay is read from the model at the moment of the pick, not from the picker.
			picker.DateSelectedEnhanced = (dt) => { _selectedAction(dt, _model.AllDay); };
			picker.DateSelected = (ea) => { _selectedAction(ea.NewDate, _model.AllDay); };
			picker.BindingContext = _model;
			// The bindings are one-way, so a pick never writes back to DueDate or AllDay; only
			// SetDate changes what the picker shows.
			picker.SetBinding(WellerelDatePicker.DueDateProperty, nameof(_model.DueDate), BindingMode.OneWay);
			picker.SetBinding(WellerelDatePicker.AllDayProperty, nameof(_model.AllDay), BindingMode.OneWay);
			Children.Add(new EnhancedFrame(picker));
		}

		public void SetDate(DateTime dueDate, bool allDay)
		{
			_model.DueDate = dueDate;
			_model.AllDay = allDay;
		}

		protected override void OnParentSet()
		{
			base.OnParentSet();

			var items = ToolbarItems;
			// The first toolbar item closes the page, but only when there is one.
			if (items.Count > 0)
				items[0].Clicked += (sender, e) => { this.PopPage(); };
		}
	}
}
