/*
 * Shows rows of items as labels in a star-sized grid and records the chosen items as keys. Each
 * label binds its colours and font size to this grid. A tap hands its item to SelectItem, which
 * updates the keys according to the selection style and then repaints through UpdateSelected.
 * Repainting maps a key to a label by the key's position among all row items taken in order, which
 * matches the order the labels were added. ClearRows empties the layout and the row map but keeps
 * the selected keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

namespace Utils
{
	public partial class SelectorGrid : Grid
	{
		int _rowCount = 1;
		int _columnCount;

		/// <summary>
		/// Sets the index that the next AddRow uses.
		/// </summary>
		public int RowCount { set { _rowCount = value; } }
		public int ColumnCount { set { _columnCount = value; } }

		float _fontSize = 0;

		public new Color SelectedColor { set { field = value; OnPropertyChanged(); } get; }
		public Color TextColor { set { field = value; OnPropertyChanged(); } get; }
		/// <summary>
		/// Not bindable. It is applied directly whenever a label is drawn as selected, so a later
		/// change shows only on the next repaint.
		/// </summary>
		public Color SelectedTextColor { set; get; }
		public Color UnselectedBackgroundColor { set { field = value; OnPropertyChanged(); } get; }
		public float FontSize { set { _fontSize = value; OnPropertyChanged(); } get => _fontSize; }

		SelectorGridStyle _selectionStyle;

		public SelectorGridStyle SelectionStyle { set { _selectionStyle = value; } }

		/// <summary>
		/// Selected items, compared by Equals. In Single style a tap leaves exactly one key here.
		/// </summary>
		private readonly List<object> _keys = new List<object>();

		/// <summary>
		/// Toggles a key: null empties the list, a key already present is removed, and any other
		/// value is added. This setter does not repaint; call UpdateSelected for that.
		/// </summary>
		public object SelectedKey { set 
			{ 
				if (value==null)
				{
					_keys.Clear();
				}
				else
				{
					if (_keys.Contains(value))
					{
						_keys.Remove(value);
					}
					else
					{
						_keys.Add(value);
					}
				}
			} 
		}

		public List<object> SelectedKeys
		{
			get
			{
				return _keys;
			}
		}

		/// <summary>
		/// Positions in the flattened rows whose item is a selected key. Example: rows [a, b] and
		/// [c] with key c give [2]. An item that appears twice yields both of its indices.
		/// </summary>
		public List<int> SelectedItems
		{
			get
			{
				var results = new List<int>();

				if (rows!=null)
				{
					var keys = rows.Values.SelectMany(row => row).ToList();

					for (var i=0;i<keys.Count;i++)
					{
						if (_keys.Contains(keys[i]))
						{
							results.Add(i);
						}
					}
				}

				return results;
			}
		}

		System.Action _onChanged;

		public Action OnChanged { set { _onChanged = value; } }

		public SelectorGrid() : base()
		{
			Padding = 1;
			BackgroundColor = Color.White;
		}

		/// <summary>
		/// Maps a row index to that row's items. It stays null until the first non-empty row is
		/// added, and again after ClearRows.
		/// </summary>
		Dictionary<int, List<object>> rows;

		public void ClearRows()
		{
			Children.Clear();
			RowDefinitions.Clear();
			ColumnDefinitions.Clear();
			this.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
			_columnCount = 0;
			_rowCount = 0;

			rows = null;
		}

		/// <summary>
		/// An empty row is ignored. A row adds column definitions only where it is wider than the
		/// rows before it, so its items share the whole width.
		/// </summary>
		public void AddRow(List<object> row)
		{
			if (row.Count == 0)
			{
				return;
			}

			var rowDef = new RowDefinition();
			rowDef.Height = new GridLength(1, GridUnitType.Star);
			RowDefinitions.Add(rowDef);

			int rowIndex = _rowCount;

			_rowCount++;

			if (rows == null)
			{
				rows = new Dictionary<int, List<object>>();
			}

			// Dictionary.Add throws if this index is already a key, for example after RowCount is
			// set back to an index already used.
			rows.Add(rowIndex, row);

			for (int i=0;i<row.Count;i++)
			{
				var item = row[i];

				if (i >= ColumnDefinitions.Count)
				{
					var colDef = new ColumnDefinition();
					colDef.Width = new GridLength(1, GridUnitType.Star);
					ColumnDefinitions.Add(colDef);
				}

				// A non-string item shows as an empty label but is still selected by its own
				// value.
				var label = new Label
				{
					BackgroundColor = UnselectedBackgroundColor,
					TextColor = TextColor,
					FontSize = _fontSize,
					Text = item is string ? (string)item : ""
				};

				label.SetBinding(Button.BackgroundColorProperty, "UnselectedBackgroundColor");
				label.SetBinding(Button.TextColorProperty, "TextColor");
				label.SetBinding(Button.FontSizeProperty, "FontSize");

				var tapGestureRecognizer = new TapGestureRecognizer();
				// The command captures this item, so selection goes by value and two equal items
				// share one selected state.
				tapGestureRecognizer.Command = new Command((obj) => {
					SelectItem(item);
					if (_onChanged != null)
					{
						_onChanged.Invoke();
					}
				});

				label.GestureRecognizers.Add(tapGestureRecognizer);

				label.BindingContext = this;

				Children.Add(label, i, rowIndex);

				// Keys set before the row is added show as selected straight away.
				if (_keys.Contains(item))
				{
					SelectLabel(label);
				}
			}
		}

		public void UpdateSelected(bool callOnChanged = true)
		{
			// Throws if no row has been added since construction or since ClearRows, because rows
			// is then null.
			var keys = rows.Values.SelectMany(row => row).ToList();

			foreach (var item in Children)
			{
				if (item is Label)
				{
					var label = (Label)item;
					label.SetBinding(Label.BackgroundColorProperty, "UnselectedBackgroundColor");
					label.TextColor = TextColor;
				}
			}

			foreach (var key in _keys)
			{
				// IndexOf finds the first equal item, so only that item's label is highlighted.
				// Example: rows [a, b] and [c] with key c give index 2, which is the third label.
				// A key that is in no row gives -1; ElementAtOrDefault(-1) returns null, so that
				// key is skipped.
				var index = keys.IndexOf(key);

				var item = Children.ElementAtOrDefault(index);

				if (item is Label)
				{
					SelectLabel((Label)item);
				}
			}

			// Pass false to repaint without invoking OnChanged.
			if (callOnChanged)
			{
				if (_onChanged != null)
				{
					_onChanged.Invoke();
				}
			}
		}

		/// <summary>
		/// Shows a label as selected: the selected background and the selected text colour.
		/// </summary>
		void SelectLabel(Label label)
		{
			label.SetBinding(Label.BackgroundColorProperty, "SelectedColor");
			label.TextColor = SelectedTextColor;
		}

		void SelectItem(object item)
		{
			// Any other style leaves the keys unchanged but still repaints.
			if (_selectionStyle == SelectorGridStyle.Single)
			{
				_keys.Clear();
				_keys.Add(item);
			}
			else if (_selectionStyle == SelectorGridStyle.Multiple)
			{
				if (_keys.Contains(item))
				{
					_keys.Remove(item);
				}
				else
				{
					_keys.Add(item);
				}
			}

			UpdateSelected();
		}
	}
}
