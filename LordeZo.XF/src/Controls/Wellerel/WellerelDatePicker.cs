using System;
using Xamarin.Forms;

namespace LordeZo.XF
{
	/// <summary>
	/// Picks a due date, and a time of day unless AllDay is set. A picked date is reported through
	/// DateSelected, at the shown time unless AllDay is set; a picked time through
	/// DateSelectedEnhanced, with the date and time joined.
	/// </summary>
	public class WellerelDatePicker : ContentView
	{
		public static readonly BindableProperty DueDateProperty = BindableProperty.Create(nameof(DueDate), typeof(DateTime), typeof(WellerelDatePicker), DateTime.Today,
			propertyChanged: (b, o, n) => ((WellerelDatePicker)b).Show((DateTime)n));
		public static readonly BindableProperty AllDayProperty = BindableProperty.Create(nameof(AllDay), typeof(bool), typeof(WellerelDatePicker), false,
			propertyChanged: (b, o, n) => ((WellerelDatePicker)b)._time.IsVisible = !(bool)n);

		readonly DatePicker _date = new DatePicker();
		readonly TimePicker _time = new TimePicker();

		public DateTime DueDate { get => (DateTime)GetValue(DueDateProperty); set => SetValue(DueDateProperty, value); }

		public bool AllDay { get => (bool)GetValue(AllDayProperty); set => SetValue(AllDayProperty, value); }

		public Action<DateTime> DateSelectedEnhanced { get; set; }

		public Action<DateChangedEventArgs> DateSelected { get; set; }

		bool _showing;

		public WellerelDatePicker()
		{
			Show(DueDate);
			_date.DateSelected += (s, e) => { if (!_showing) DateSelected?.Invoke(AllDay ? e : new DateChangedEventArgs(e.OldDate, e.NewDate + _time.Time)); };
			_time.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == TimePicker.TimeProperty.PropertyName && !_showing)
					DateSelectedEnhanced?.Invoke(_date.Date + _time.Time);
			};
			Content = new StackLayout { Children = { _date, _time } };
		}

		/// <summary>
		/// Shows the due date; what is shown is not reported as picked.
		/// </summary>
		void Show(DateTime date)
		{
			_showing = true;
			_date.Date = date.Date;
			_time.Time = date.TimeOfDay;
			_showing = false;
		}
	}
}
