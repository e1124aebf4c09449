using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Calendar.Standard.XF.Pages
{
	/// <summary>
	/// Lists the repeat choices; tapping one hands a new repeat rule of that frequency to
	/// EditRepeat.
	/// </summary>
	public class RepeatRulePickerPage : ContentPage
	{
		public Action<RepeatRuleModel> EditRepeat { get; set; }

		public RepeatRulePickerPage ()
		{
			var list = new ListView { ItemsSource = Enum.GetValues (typeof (Frequency)).Cast<Frequency> ().ToList () };
			list.ItemTapped += (sender, e) => EditRepeat?.Invoke (new RepeatRuleModel { Frequency = (Frequency)e.Item });
			Content = list;
		}
	}

	/// <summary>
	/// Edits one alert's date. Save hands the alert to Saved, Delete hands it to Deleted; either closes
	/// the page.
	/// </summary>
	public class AlertPage : ContentPage
	{
		AlertModel _model = new AlertModel ();

		public Action<AlertModel> Saved { get; set; }

		public Action<AlertModel> Deleted { get; set; }

		public AlertPage ()
		{
			ToolbarItems.Add (new ToolbarItem { Text = "Save", Command = new Command (() => Close (Saved)) });
			ToolbarItems.Add (new ToolbarItem { Text = "Delete", Command = new Command (() => Close (Deleted)) });
		}

		/// <summary>
		/// The alert goes off at the date and time picked on the page, now until one is picked.
		/// </summary>
		public void SetModel (AlertModel model)
		{
			_model = model;
			BindingContext = model;
			model.Absolute = model.Absolute ?? DateTime.Now;
			Content = new Utils.DateSpinnerCell ("Alert", Utils.Setting.Create ((DateTime? d) => model.Absolute = d, () => model.Absolute)) { HasTime = true }.View;
		}

		void Close (Action<AlertModel> done)
		{
			done?.Invoke (_model);
			Navigation.PopAsync ();
		}
	}
}
