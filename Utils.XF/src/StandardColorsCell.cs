/*
 * Shows a palette of colour buttons in a table cell, each titled with its colour's hex string.
 * Clicking a button raises ValueChanged with this cell as sender and empty arguments. Setting
 * Value selects the button whose title equals that colour's hex string, so a colour outside the
 * list leaves the selection unchanged.
 */
using System;
using System.Collections.Generic;
using LordeZo.XF.Controls;
using Xamarin.Forms;

namespace Utils
{
	public class StandardColorsCell : ViewCell
	{
		Grid grid;
		EventHandler _valueChanged;

		public Color Value
		{
			// The selector grid is the outer grid's only child, so index 0 finds it.
			set
			{
				((SelectorCellGrid)grid.Children[0]).SelectButton(value.ToHex());
			}
		}

		public event EventHandler ValueChanged
		{
			add
			{
				_valueChanged += value;
			}
			remove
			{
				_valueChanged -= value;
			}
		}

		public StandardColorsCell(List<Color> defaultColors)
			: base()
		{
			grid = new Grid();
			grid.VerticalOptions = LayoutOptions.CenterAndExpand;
			grid.HorizontalOptions = LayoutOptions.CenterAndExpand;

			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var innerGrid = new SelectorCellGrid();
			innerGrid.VerticalOptions = LayoutOptions.CenterAndExpand;
			innerGrid.HorizontalOptions = LayoutOptions.CenterAndExpand;

			foreach (var color in defaultColors)
			{
				innerGrid.AddButton(color.ToHex(), () => {
					_valueChanged?.Invoke(this, new EventArgs());
				});
			}

			grid.Children.Add(innerGrid, 0, 0);

			View = grid;
		}
	}
}
