/*
 * Presents a slider in a table cell and reports each change through its own ValueChanged delegate.
 * When SnapTo is non-zero, the value is first rounded to the nearest multiple of SnapTo. The
 * slider sits in a grid whose columns are rebuilt whenever DisplayValue or LabelWidth changes. A
 * fixed-width first column is present only while DisplayValue is on.
 */
using LordeZo.XF.Controls;
using Xamarin.Forms;

namespace Utils
{
	public class SnapSliderCell : ViewCell
	{
		private EnhancedSlider slider;
		private Grid grid;
		private ColumnDefinition labelDef;
		private ColumnDefinition sliderDef;
		private string displaySuffix;
		private bool _displayValue;
		private int labelWidth;
		private double _snapTo;
		public SnapSliderEventHandler ValueChanged;

		public bool DisplayValue
		{
			set
			{
				_displayValue = value;
				UpdateLabelDefinitions();
			}

		}

		public string DisplaySuffix
		{
			set
			{
				displaySuffix = value;
				UpdateLabel(true);
			}
		}

		public double Value
		{
			set
			{
				// This goes through the slider, so a changed value raises HandleValueChanged and
				// is snapped and reported just like a user move.
				slider.Value = value;
				UpdateLabel();
			}
		}

		public double Minimum
		{
			set
			{
				slider.Minimum = value;
				UpdateLabel();
			}
		}

		public double Maximum
		{
			set
			{
				slider.Maximum = value;
				UpdateLabel();
			}
		}

		public int LabelWidth
		{
			set
			{
				labelWidth = value;
				UpdateLabelDefinitions();
			}
		}

		public double SnapTo
		{
			set
			{
				_snapTo = value;
				UpdateLabel();
			}
		}

		public Color ThumbColor
		{
			set
			{
				slider.ThumbColor = value;
			}
		}
		public SnapSliderCell()
		{
			labelWidth = 0;

			slider = new EnhancedSlider();

			grid = new Grid();

			labelDef = new ColumnDefinition();
			sliderDef = new ColumnDefinition();


			sliderDef.Width = GridLength.Star;

			grid.Margin = new Thickness(10, 0, 10, 0);

			UpdateLabelDefinitions();

			grid.Children.Add(slider, 1, 0);

			View = grid;

			slider.VerticalOptions = LayoutOptions.Center;

			slider.ValueChanged += HandleValueChanged;
		}

		void UpdateLabelDefinitions()
		{
			// The children are cleared along with the columns; the slider is put back below.
			grid.ColumnDefinitions.Clear();
			grid.Children.Clear();

			if (_displayValue)
			{
				// The int converts to an absolute GridLength, so a LabelWidth of 0 gives a
				// zero-width column.
				labelDef.Width = labelWidth;
				grid.ColumnDefinitions.Add(labelDef);
				grid.ColumnDefinitions.Add(sliderDef);
			}
			else
			{
				grid.ColumnDefinitions.Add(sliderDef);
			}

			// The slider always takes column 1, with or without the label column.
			grid.Children.Add(slider, 1, 0);
		}

		void UpdateLabel(bool force = false)
		{
		}

		void HandleValueChanged(object sender, Xamarin.Forms.ValueChangedEventArgs e)
		{
			if (_snapTo == 0)
			{
				ValueChanged?.Invoke(sender, new SnapSliderEventArgs(e.NewValue));
			}
			else
			{
				// Example with SnapTo 5: 12.6 leaves 2.6, which is at least half a step, so it
				// becomes 10 + 5 = 15. A value of 12.4 leaves 2.4 and becomes 10. C# % keeps the
				// sign of the value, so -12.6 leaves -2.6 and becomes -10.
				var remainder = e.NewValue % _snapTo;

				double sendValue = -1;

				if (remainder != 0)
				{
					var newValue = e.NewValue - remainder;

					if (remainder >= _snapTo / 2)
					{
						newValue += _snapTo;
					}

					// This assignment raises the slider's ValueChanged again. The nested call
					// finds remainder 0 and reports the snapped value before this call reports it
					// too.
					slider.Value = newValue;
					sendValue = newValue;
				}
				else
				{
					slider.Value = e.NewValue;
					sendValue = e.NewValue;
				}

				ValueChanged?.Invoke(sender, new SnapSliderEventArgs(sendValue));
			}

			UpdateLabel();
		}
	}
}
