using System;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraCells
{
	/// <summary>
	/// A date and/or time spinner row for a stack. Setting Date only shows it; a change made on
	/// the spinner raises DateChanged and sends DateChangedMessage through MessagingCenter.
	/// </summary>
	public class UltraDateSpinnerCell : ContentView
	{
		readonly TimeSpan _interval;
		readonly DatePicker _datePicker;
		readonly TimePicker _timePicker;
		DateTime _date = DateTime.Now;
		TimeZoneInfo _timeZone = TimeZoneInfo.Local;
		IMessagingCenter _messagingCenter;
		bool _showing;

		public event EventHandler DateChanged;

		/// <summary>
		/// Unique per cell, so a page can tell its spinners apart.
		/// </summary>
		public string DateChangedMessage { get; } = nameof(DateChanged) + ":" + Guid.NewGuid();

		public IMessagingCenter MessagingCenter { set { _messagingCenter = value; } }

		/// <summary>
		/// The zone the spinner shows Date in; Date itself stays in local time.
		/// </summary>
		public TimeZoneInfo TimeZone { set { _timeZone = value ?? TimeZoneInfo.Local; ShowDate(); } }

		public DateTime Date { get { return _date; } set { _date = value; ShowDate(); } }

		/// <summary>
		/// The time spinner steps by interval; the date spinner steps by whole days.
		/// </summary>
		public UltraDateSpinnerCell(TimeSpan interval, DateSpinnerMode mode = DateSpinnerMode.Date)
		{
			_interval = interval;
			var stack = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(15, 0) };
			if (mode != DateSpinnerMode.Time)
			{
				_datePicker = new DatePicker { Format = mode == DateSpinnerMode.MonthYear ? "MMMM yyyy" : "D", HorizontalOptions = LayoutOptions.FillAndExpand };
				_datePicker.DateSelected += (s, e) => Spun();
				stack.Children.Add(_datePicker);
			}
			if (mode == DateSpinnerMode.Time || mode == DateSpinnerMode.DateTime)
			{
				_timePicker = new TimePicker { HorizontalOptions = LayoutOptions.FillAndExpand };
				_timePicker.PropertyChanged += (s, e) => { if (e.PropertyName == TimePicker.TimeProperty.PropertyName) Spun(); };
				stack.Children.Add(_timePicker);
			}
			Content = stack;
			ShowDate();
		}

		void ShowDate()
		{
			_showing = true;
			var shown = TimeZoneInfo.ConvertTime(_date, _timeZone);
			if (_datePicker != null)
				_datePicker.Date = shown.Date;
			if (_timePicker != null)
				_timePicker.Time = shown.TimeOfDay;
			_showing = false;
		}

		void Spun()
		{
			if (_showing)
				return;
			var old = TimeZoneInfo.ConvertTime(_date, _timeZone);
			var time = _timePicker == null ? old.TimeOfDay : TimeSpan.FromTicks(_timePicker.Time.Ticks - _timePicker.Time.Ticks % _interval.Ticks);
			var shown = DateTime.SpecifyKind((_datePicker?.Date ?? old.Date) + time, DateTimeKind.Unspecified);
			Date = TimeZoneInfo.ConvertTime(shown, _timeZone, TimeZoneInfo.Local);
			DateChanged?.Invoke(this, EventArgs.Empty);
			_messagingCenter?.Send<object>(this, DateChangedMessage);
		}
	}
}
