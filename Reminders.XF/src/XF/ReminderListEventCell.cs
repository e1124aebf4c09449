/*
 * List cell that draws either a reminder's title, or a list's title with its tallies, depending on
 * the type of its BindingContext. It passes taps and long taps on to actions set by its owner.
 * Each binding context change clears the title row and rebuilds its labels. A long tap asks
 * FetchLongTapMenu for labelled actions, shows them in an action sheet, and runs the action whose
 * label matches the choice.
 */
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
			// A tap does nothing while EnhancedTapped is unset.
			frame.TappedAsync += (sender, e) => { _enhancedTapped?.Invoke(); };
			frame.LongTapped += async (sender, e) => { await DisplayLongTapMenu(frame); };
			View = frame;

			_titleLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};

			var stack = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					_titleLayout
				}
			};

			frame.Content = stack;
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			UpdateDetails();
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// UpdateDetails clears the labels before adding new ones, so running it from both this
			// hook and OnBindingContextChanged still leaves a single set.
			if (propertyName == BindingContextProperty.PropertyName)
				UpdateDetails();
		}

		private void UpdateDetails()
		{
			if (_titleLayout != null)
			{
				_titleLayout.Children.Clear();
			}

			// Passes false, so a reminder's title is always drawn in normal weight.
			UpdateEventInfo(false);
		}

		/// <summary>
		/// Shows the bound reminder's title, or the bound list's title in bold with its overdue, due
		/// today, completed and undated tallies; highlighted draws the title bold.
		/// </summary>
		private void UpdateEventInfo(bool highlighted)
		{
			// A BindingContext of any other type, or null, leaves the title row empty.
			if (BindingContext is ReminderEventModel reminder)
				_titleLayout.Children.Add(new Label { Text = reminder.Title, FontAttributes = highlighted ? FontAttributes.Bold : FontAttributes.None });
			else if (BindingContext is ReminderListEventModel list)
			{
				_titleLayout.Children.Add(new Label { Text = list.Title, FontAttributes = FontAttributes.Bold });
				// The four tallies are joined by dots; for example, 2 overdue, 1 due, 5 completed
				// and 0 others gives "2 · 1 · 5 · 0".
				_titleLayout.Children.Add(new Label { Text = $"{list.Overdue} · {list.HasDue} · {list.Completed} · {list.Others}" });
			}
		}

		private async Task DisplayLongTapMenu(EnhancedFrame frame)
		{
			// With no menu source set, or a null dictionary returned, the long tap shows nothing.
			var dict = _fetchLongTapMenu?.Invoke();
			if (dict!= null)
			{
				// Each key is shown by its ToString text, and the chosen text is matched back to a
				// key by that same text. When two keys share a text, the first match runs.
				var actions = dict.Select(p => p.Key.ToString()).ToList();

				// The sheet has an empty title. Cancel and Delete are passed as the sheet's cancel
				// and destructive buttons, separate from the listed keys.
				var selectedOption = await Current.MainPage.DisplayActionSheet("", LordeZo.Strings.Cancel, LordeZo.Strings.Delete, actions.ToArray());
				var selectedKey = dict.Keys.FirstOrDefault(k => k.ToString() == selectedOption);
				// A choice that matches no key's text runs nothing.
				if (selectedKey != null)
				{
					var action = dict[selectedKey];
					action();
				}
			}
		}
	}
}
