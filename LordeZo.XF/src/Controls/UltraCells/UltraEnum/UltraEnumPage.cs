/*
 * Lists every value of enum T in a searchable list and returns the tapped one through the setValue
 * callback, then pops itself. The constructor makes one model per value with a spaced caption,
 * wires search and selection, then assigns Value. The Value setter flags the matching model
 * Selected and refills the shown collection unfiltered. Rows read Selected when they are bound,
 * and show a checkmark for the selected one.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Xamarin.Forms;
using LordeZo.Controls.Extensions;
using LordeZo.XF.Pages;

namespace LordeZo.XF.Controls.UltraCells.UltraEnum
{
	internal class UltraEnumPage<T> : UltraContentPage
	{
		private T _value;
		private readonly Action<T> _setValue;
		private List<EnumCellModel<T>> _models;
		private ObservableCollection<EnumCellModel<T>> _filteredModels;
		
		public T Value
		{
			set
			{
				_models.ForEach(x => { if (x.Value.Equals(value)) x.Selected = true; else x.Selected = false;});

				UpdateFilter();
			}
		}
		
		public UltraEnumPage(T value, Action<T> setValue) : base(true)
		{
			_value = value;
			_setValue = setValue;
			_models = new List<EnumCellModel<T>> ();
			_filteredModels = new ObservableCollection<EnumCellModel<T>> ();

			foreach (T item in Enum.GetValues (typeof(T)))
				_models.Add (new EnumCellModel<T> { Value = item, Caption = item.ToString ().AddSpacesBeforeCapitals () });

			var searchEntry = new UltraEntryFormForm () { Editor = { Placeholder = "Search" } };
			var separator = new SeparatorView();
			var listView = new ListView {
				ItemTemplate = new DataTemplate(typeof(UltraEnumPageCell<T>)) { 
					Bindings = { { TextCell.TextProperty, new Xamarin.Forms.Binding ("Caption") } }
				},
				HasUnevenRows = false,
				RowHeight = -1,
				SeparatorVisibility = SeparatorVisibility.None,
				ItemsSource = _filteredModels,
				Footer = new BoxView { BackgroundColor = Color.Transparent }
			};
			
			searchEntry.Editor.TextChanged += SearchEntry_TextChanged;			
			listView.ItemSelected += ItemSelected;
			
			Stack.Add (searchEntry.Form);
			Stack.Add (separator);
			Stack.Add (listView);

			// Must run after the models exist: it marks the current value and fills the shown
			// list, which starts empty, so without it nothing appears until the user types.
			Value = value;
		}

		private void SearchEntry_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateFilter(e.NewTextValue);
		}
		
		private void UpdateFilter(string filter = "")
		{
			// Contains is case-sensitive, and the default empty filter keeps every model.
			var list = _models.Where(x => x.Caption.Contains(filter)).ToList();
			_filteredModels.Clear();
			
			list.ForEach(x => _filteredModels.Add(x));
		}
		
		private void ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{ 
			((ListView)sender).SelectedItem = null;
			
			var model = e.SelectedItem as EnumCellModel<T>;
			
			// Clearing SelectedItem above raises ItemSelected again with no item; this check
			// ignores that second call.
			if (model != null) {
				_setValue(model.Value);
				Navigation.PopAsync();
			}
		}
	}
}
