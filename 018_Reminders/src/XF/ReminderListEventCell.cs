using System;
using System.Collections.Generic;
using System.Linq;

using Calendar.Standard;
using Utils;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using Xamarin.Forms;
using Reminders.Standard.XF.Pages.TasksByList;
using System.Threading.Tasks;
using static Xamarin.Forms.Application;
using Reminders.PCL;
using Reminders.Standard.Repositories;
using Autofac;

namespace Reminders.XF
{
	public partial class ReminderListEventCell : BaseViewCell
	{
		private StackLayout _titleLayout;
		private Action _enhancedTapped;
		private Func<Dictionary<FormattedString, Action>> _fetchLongTapMenu;

		public Action EnhancedTapped { set => _enhancedTapped = value; }
		public Func<Dictionary<FormattedString, Action>> FetchLongTapMenu { set => _fetchLongTapMenu = value; }

		public ReminderListEventCell() : base()
		{
			var frame = new EnhancedFrame();
			frame.SetDynamicResource(Frame.StyleProperty, "TaskCell");
			frame.TappedAsync += (sender, e) => { _enhancedTapped?.Invoke(); };
			frame.LongTapped += async (sender, e) => { await DisplayLongTapMenu(frame); };
			View = frame;

			var taskLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};

			var stack = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					taskLayout
				}
			};

			frame.Content = stack;
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			UpdateDetails();
		}

		/// <summary>
		/// Besides the OnBindingContextChanged path, this also redraws the cell when the
		/// BindingContext property change is raised.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == BindingContextProperty.PropertyName)
				UpdateDetails();
		}

		/// <summary>
		/// Clears any previous title content before redrawing, so a reused cell does not keep the
		/// last task's title.
		/// </summary>
		private void UpdateDetails()
		{
			if (_titleLayout != null)
			{
				_titleLayout.Children.Clear();
			}

			UpdateEventInfo(false);
		}

		/// <summary>
		/// Shows the bound list's title; highlighted draws it bold.
		/// </summary>
		private void UpdateEventInfo(bool highlighted)
		{
			if (_titleLayout != null && BindingContext is ReminderListEventModel model)
				_titleLayout.Children.Add(new Label { Text = model.Title, FontAttributes = highlighted ? FontAttributes.Bold : FontAttributes.None });
		}

		/// <summary>
		/// Menu labels are matched back to their actions by text, so two keys with the same text
		/// always run the first one's action. Cancel, Delete and a dismissed sheet match no key and
		/// do nothing.
		/// </summary>
		private async Task DisplayLongTapMenu(EnhancedFrame frame)
		{
			var dict = _fetchLongTapMenu?.Invoke();
			if (dict!= null)
			{
				var actions = dict.Select(p =>
				{
					var listOptionForLabel = (FormattedString)p.Key;
					return listOptionForLabel.ToString();
				}).ToList();

				// Assumes the application's main page is a TabbedPage.
				var selectedOption = await ((TabbedPage)Current.MainPage).DisplayActionSheet("", LordeZo.Strings.Cancel, LordeZo.Strings.Delete, actions.ToArray());
				var selectedKey = dict.Keys.FirstOrDefault(k => k.ToString() == selectedOption);
				if (selectedKey != null)
				{
					var action = dict[selectedKey];
					action();
				}
			}
		}
	}
}
