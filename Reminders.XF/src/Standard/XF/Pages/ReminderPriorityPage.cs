using System;
using Reminders.PCL;
using Xamarin.Forms;

namespace Reminders.Standard.XF.Pages
{
	/// <summary>
	/// Lists the reminder priorities; tapping one passes it to Selected and closes the page.
	/// </summary>
	public class ReminderPriorityPage : ContentPage
	{
		public Action<ReminderPriority> Selected { get; set; }

		public ReminderPriorityPage()
		{
			Title = "Priority";
			var list = new ListView { ItemsSource = Enum.GetValues(typeof(ReminderPriority)) };
			list.ItemTapped += async (sender, e) =>
			{
				Selected?.Invoke((ReminderPriority)e.Item);
				await Navigation.PopAsync();
			};
			Content = list;
		}
	}
}
