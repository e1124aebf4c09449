using System;

namespace Utils
{
	/// <summary>
	/// Ties a DatePickerView to its DateSpinnerView: the picker shows the element's selected date
	/// and minute interval, and a date picked on the wheels is written back to the element.
	/// </summary>
	public class DateSelector
	{
		readonly DateSpinnerView _element;

		public DateSelector(DateSpinnerView element)
		{
			_element = element;
		}

		public DateTime Date => (DateTime)_element.GetValue(DateSpinnerView.SelectedDateProperty);

		public int MinuteInterval => (int)_element.GetValue(DateSpinnerView.MinuteIntervalProperty);

		public void Select(DateTime date) => _element.SelectedDate = date;
	}
}
