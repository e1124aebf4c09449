using System;
using System.Linq;
using EventKit;
using Xamarin.Forms;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// The reminder lists. When Selectable, tapping a list hands its id to SelectedAction and
	/// closes the page.
	/// </summary>
	public class TaskListsPage : ContentPage
	{
		public bool Selectable { get; set; }
		public Action<string> SelectedAction { get; set; }

		public TaskListsPage()
		{
			Title = "Lists";
			var list = new ListView { ItemTemplate = new DataTemplate(typeof(TextCell)) };
			list.ItemTemplate.SetBinding(TextCell.TextProperty, nameof(EKCalendar.Title));
			list.ItemsSource = new EKEventStore().GetCalendars(EKEntityType.Reminder).ToList();
			list.ItemTapped += async (s, e) =>
			{
				if (!Selectable)
					return;
				SelectedAction?.Invoke(((EKCalendar)e.Item).CalendarIdentifier);
				await Navigation.PopAsync();
			};
			Content = list;
		}
	}
}
