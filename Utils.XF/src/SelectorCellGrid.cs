/*
 * Lays out text buttons three to a row and keeps one shown as selected. Each button takes this
 * grid as its binding context, so its colours and font size follow the grid's properties; that is
 * why those setters raise property changed. Selecting rebinds every button's background to the
 * unselected colour, then binds the chosen one to the selected colour. ClearButtons resets the
 * children, definitions and counters, so a fresh set starts at the top left.
 */
using System;
using LordeZo.XF.Controls;
using Xamarin.Forms;

namespace Utils
{
	internal partial class SelectorCellGrid : Grid
	{
		int _rowCount;
		int _columnCount;
		float _fontSize = 0;
		Action _onChanged;
		public new Color SelectedColor { set { field = value; OnPropertyChanged(); } get; }
		public Color TextColor { set { field = value; OnPropertyChanged(); } get; }
		public Color UnselectedBackgroundColor { set { field = value; OnPropertyChanged(); } get; }
		public float FontSize { set { _fontSize = value; OnPropertyChanged(); } get => _fontSize; }
		public Action OnChanged { set { _onChanged = value; } }

		public SelectorCellGrid()
			: base()
		{
			Padding = 1;
			BackgroundColor = Color.White;
		}

		public int ButtonCount => _rowCount;

		public void ClearButtons()
		{
			Children.Clear();
			RowDefinitions.Clear();
			ColumnDefinitions.Clear();
			this.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
			_columnCount = 0;
			_rowCount = 0;
		}

		public void AddButton(string title, Action action)
		{
			// Wraps after three columns. The fourth button arrives with column count 3, so it
			// starts row 1 at column 0.
			if (_columnCount > 2)
			{
				_columnCount = 0;
				_rowCount++;
			}

			// Row and column definitions are created only when first needed, star-sized. The grid
			// therefore grows to three columns at most and gains one row per three buttons.
			if (_rowCount >= RowDefinitions.Count)
			{
				var rowDef = new RowDefinition();
				rowDef.Height = new GridLength(1, GridUnitType.Star);
				RowDefinitions.Add(rowDef);
			}

			if (_columnCount >= ColumnDefinitions.Count)
			{
				var colDef = new ColumnDefinition();
				colDef.Width = new GridLength(1, GridUnitType.Star);
				ColumnDefinitions.Add(colDef);
			}

			var button = new Button();
			button.BackgroundColor = UnselectedBackgroundColor;
			button.TextColor = TextColor;
			button.FontSize = _fontSize;

			button.Text = title;

			button.SetBinding(Button.BackgroundColorProperty, "UnselectedBackgroundColor");
			button.SetBinding(Button.TextColorProperty, "TextColor");
			button.SetBinding(Button.FontSizeProperty, "FontSize");

			// The selection is shown before the caller's action runs.
			button.Clicked += (sender, e) => {
				SelectButton(button);
				if (action != null)
				{
					action.Invoke();
				}
			};

			button.BindingContext = this;

			Children.Add(button, _columnCount, _rowCount);

			// Preselects the button whose title equals the parent's binding context, when that
			// context is a string.
			if (title == Parent?.BindingContext as string)
			{
				SelectButton(button);
			}

			_columnCount++;
		}

		/// <summary>
		/// Each match rebinds all the others to unselected, so when several titles match the last
		/// one stays selected. When nothing matches, the current selection is left as it is.
		/// </summary>
		public void SelectButton(string title)
		{
			foreach (var item in Children)
			{
				var button = item as Button;
				if (button != null)
				{
					if (button.Text == title)
					{
						SelectButton(button);
					}
				}
			}
		}

		void SelectButton(Button selectButton)
		{
			foreach (var item in Children)
			{
				if (item is Button)
				{
					var button = (Button)item;
					button.SetBinding(Button.BackgroundColorProperty, "UnselectedBackgroundColor");
				}
			}

			selectButton.SetBinding(Button.BackgroundColorProperty, "SelectedColor");
		}
	}
}
