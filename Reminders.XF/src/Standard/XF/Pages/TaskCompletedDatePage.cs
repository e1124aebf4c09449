using System;
using Xamarin.Forms;
using LordeZo;
using Utils;
using Utils.XF;
using Utils.XF.Pages;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Page for picking the date and time a task was completed. The chosen value goes back through
	/// SelectedAction.
	/// </summary>
	public class TaskCompletedDatePage : BaseRowPage, ITaskCompletedDatePage
	{
		ITaskCompletedDatePageModel _model;
		Action<DateTime> _selectedAction;
		public Action<DateTime> SelectedAction { set => _selectedAction = value; }

		public TaskCompletedDatePage(ITaskCompletedDatePageModel model) : base()
		{
			_model = model;
			Build();
		}

		void Build()
		{
			this.SetBinding(IsBusyProperty, nameof(_model.IsBusy));
			Content = new DateSpinnerCell("Completed Date".Translate(),
					Setting.Create((DateTime? d) => _model.Date = d ?? DateTime.Now, () => _model.Date))
				{ 
					// Time is shown too, in 15 minute steps.
					HasTime = true,
					MinuteIncrement = 15
				}.View;
		}

		public void SetDate(DateTime date)
		{
			_model.Date = date;
			// The spinner is built again to start at the date.
			Build();
		}

		protected override void OnParentSet()
		{
			base.OnParentSet(); 

			// A save toolbar item is added. OnParentSet can run more than once, and each run adds
			// another item.
			this.ToolbarItems.Add(new ToolbarItem()
				{
					Text = "Save".Translate("Reminders"),
					IconImageSource = "CheckToolbarIcon",
					Order = ToolbarItemOrder.Primary,
					Priority = 0,
					Command = new Command(async ()=> {
						// Sends the date to the caller before leaving the page. Nothing happens if
						// no action was set.
						_selectedAction?.Invoke(_model.Date);
						await Navigation.PopAsync();
					})
				});
		}
	}
}
