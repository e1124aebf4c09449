using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LordeZo.Helpers;
using Xamarin.Forms;

namespace Calendar.XF.Pages
{
	/// <summary>
	/// The page that shows and manages one calendar entry (an event or a task).
	/// </summary>
	public interface ICalendarEventManagerPage
	{
		ICalendarEventManagerPageModel Model { get; }
	}

	public interface ICalendarEventManagerPageModel
	{
		IColorModeHelper ColorModeHelper { get; set; }

		/// <summary>
		/// Loads the entry with the given id as it occurs on the given date.
		/// </summary>
		Task FetchAsync (string id, DateTime date);
	}
}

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
	/// Edits one alert. Save hands the alert to Saved, Delete hands it to Deleted; either closes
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

		public void SetModel (AlertModel model)
		{
			_model = model;
			BindingContext = model;
		}

		void Close (Action<AlertModel> done)
		{
			done?.Invoke (_model);
			Navigation.PopAsync ();
		}
	}
}
