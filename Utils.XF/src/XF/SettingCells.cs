using System;
using LordeZo;
using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// A row editing a text setting: what is typed is written to the setting when the entry loses
	/// focus or is completed. With IsSwitchSensitive the row also shows a switch, titled Title,
	/// whose changes go to OnSetting.
	/// </summary>
	public class EntryCell : ViewCell
	{
		readonly Entry _entry;
		readonly Label _switchTitle = new Label { IsVisible = false, VerticalOptions = LayoutOptions.Center };
		readonly Switch _switch = new Switch { IsVisible = false };
		Setting<bool> _onSetting;

		public EntryCell(string placeholder, Setting<string> setting, SettingsBinding.BindCommandData binding = null)
		{
			_entry = new Entry { Placeholder = placeholder, Text = setting.Value, HorizontalOptions = LayoutOptions.FillAndExpand };
			_entry.Unfocused += (s, e) => setting.Value = _entry.Text ?? string.Empty;
			_entry.Completed += (s, e) => setting.Value = _entry.Text ?? string.Empty;
			binding?.Apply(_entry);
			_switch.Toggled += (s, e) => { if (_onSetting != null) _onSetting.Value = e.Value; };
			View = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(15, 0), Children = { _entry, _switchTitle, _switch } };
		}

		public string Title { set => _switchTitle.Text = value; }

		public bool IsSwitchSensitive { set => _switch.IsVisible = _switchTitle.IsVisible = value; }

		public bool IsOn { set => _switch.IsToggled = value; }

		public Setting<bool> OnSetting { set => _onSetting = value; }
	}

	/// <summary>
	/// Bindings a settings cell puts on its own views.
	/// </summary>
	public static class SettingsBinding
	{
		/// <summary>
		/// Binds property of the cell's view to the source's property named ename.
		/// </summary>
		public class BindCommandData
		{
			readonly string _ename;
			readonly object _bindingSource;
			readonly BindableProperty _property;

			public BindCommandData(string ename, object bindingSource, BindableProperty property)
			{
				_ename = ename;
				_bindingSource = bindingSource;
				_property = property;
			}

			public void Apply(BindableObject view) => view.SetBinding(_property, new Xamarin.Forms.Binding(_ename, source: _bindingSource));
		}
	}

	/// <summary>
	/// A row with a title and a subtitle (getSubTitle, else the setting's value) and an optional
	/// colour mark; a tap calls show, or pushes the detail page when one was given. The subtitle is
	/// read again each time the row appears.
	/// </summary>
	public class LinkCell_old<TView, T> : ViewCell where TView : class
	{
		readonly Label _subTitle;

		public LinkCell_old(string title, Setting<T> setting, object detail = null, Func<string> getSubTitle = null, Func<RGBA> getColor = null,
			Color subTitleColor = default(Color), bool subTitleBold = false, double subTitleSize = 14, Action<TView> show = null)
		{
			_subTitle = new Label { TextColor = subTitleColor, FontSize = subTitleSize, FontAttributes = subTitleBold ? FontAttributes.Bold : FontAttributes.None, VerticalOptions = LayoutOptions.Center };
			var mark = new BoxView { WidthRequest = 12, HeightRequest = 12, VerticalOptions = LayoutOptions.Center, IsVisible = getColor != null };
			Appearing += (s, e) =>
			{
				_subTitle.Text = getSubTitle != null ? getSubTitle() : setting.Value?.ToString();
				if (getColor != null)
					mark.Color = getColor()?.ToXFColor() ?? Color.Transparent;
			};
			Tapped += (s, e) =>
			{
				if (show != null)
					show(null);
				else if (detail is Page page)
					Application.Current.MainPage.Navigation.PushAsync(page);
			};
			View = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(15, 0),
				Children = { new Label { Text = title, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand }, mark, _subTitle }
			};
		}

		public double HeightRequest { set => Height = value; }
	}

	/// <summary>
	/// A tappable row; a tap writes the setting's value back to it, which runs the owner's action.
	/// </summary>
	public static class LinkCellFromPage<TView, T>
	{
		public static View Create(string title, Setting<T> setting)
		{
			var label = new Label { Text = title, Padding = new Thickness(15, 10) };
			label.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => setting.Value = setting.Value) });
			return label;
		}
	}
}
