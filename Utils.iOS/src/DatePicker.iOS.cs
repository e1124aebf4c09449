/*
 * A picker view whose model keeps day, month and year as separate wheel values. Outside Date mode
 * it also keeps hour, minute row and AM/PM. DatePickerView forwards its settings to
 * DatePickerModel. The model updates these fields when a date is set or a wheel row is picked,
 * then raises DateChanged. Value rebuilds a DateTime from the fields. The Selector setter ties the
 * view to a DateSelector, showing its date and passing each change back.
 */
using System;
using CoreGraphics;
using Foundation;
using UIKit;
using Utils.XF;

namespace Utils
{
	internal class DatePickerModel : UIPickerViewModel
	{
		#region Fields
		private readonly int _earliestYear;
		private int _selectedHour;
		private int _selectedAMPM;
		private int _selectedMin;
		private int _selectedDay;
		private int _selectedMonth;
		private int _selectedYear;
		private readonly int _dayComponent;
		private readonly int _monthComponent;
		private readonly int _yearComponent;
		private bool _hideDay;
		private readonly DatePickerView _picker;
		private Action _dateChanged;
		private int _minuteInterval;
		private UIDatePickerMode _mode;
		private TimeZoneInfo _timeZone;
		private bool _clock24;
		private ILog _log;
		#endregion
		#region Public
		public bool HideDay
		{
			set { _hideDay = value; }
		}
		public Action DateChanged
		{
			set { _dateChanged = value; }
		}

		public DateTime SelectedDate
		{
			set
			{
				_selectedMonth = value.Month;

				_selectedYear = value.Year;

				_selectedDay = value.Day;

				// In Date mode the time fields keep their old values and DateChanged is not
				// raised.
				if (_mode == UIDatePickerMode.Date)
					return;

				// Unless clock24 is set, the hour is kept on a 12-hour wheel and the half of the
				// day goes into _selectedAMPM.
				_selectedHour = _clock24 ? value.Hour : Utils.Converter.To12h(value.Hour);

				_selectedAMPM = value.Hour >= 12 ? 1 : 0;

				// The minute is stored as a row index. With an interval of 5, minute 40 gives row
				// 8 and Value multiplies back to 40, while minute 43 also gives 8. This needs
				// MinuteInterval set first, since the field starts at 0.
				_selectedMin = value.Minute / _minuteInterval;

				SelectedTime();
			}
		}

		/// <summary>
		/// The date the wheels show; in Date mode without its time.
		/// </summary>
		public DateTime Value
		{
			get
			{
				// In 12-hour mode the hour is turned back through Converter.To24h using the AM/PM
				// wheel.
				int hour = _clock24 ? _selectedHour : Utils.Converter.To24h(_selectedHour, (AMPM)_selectedAMPM);
				return _mode == UIDatePickerMode.Date
					? new DateTime(_selectedYear, _selectedMonth, _selectedDay)
					: new DateTime(_selectedYear, _selectedMonth, _selectedDay, hour, _selectedMin * _minuteInterval, 0);
			}
		}

		/// <summary>
		/// Value is built before the callback, so an impossible combination such as day 31 in a
		/// 30-day month throws here instead of reaching DateChanged.
		/// </summary>
		void SelectedTime()
		{
			DateTime selectedDate = Value;

			if (_dateChanged != null)
				_dateChanged();
		}


		public int MinuteInterval
		{
			// A zero interval becomes 1, so the division and multiplication of minutes always have
			// a usable step.
			set { _minuteInterval = value == 0 ? 1 : value; }
		}

		public UIDatePickerMode Mode
		{
			set { _mode = value; }
		}

		public TimeZoneInfo TimeZone
		{
			set { _timeZone = value; }
		}
		#endregion

		#region Constructors
		public DatePickerModel(DatePickerView picker, string dateFormat, bool clock24)
		{
			// A null picker throws at once, since Selected reloads components on it.
			if (picker == null)
				throw new ArgumentNullException();

			_picker = picker;
			_clock24 = clock24;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Maps the picked wheel to its field and then raises DateChanged. An unknown component is
		/// logged without notifying, and any exception, such as an invalid date from Value, is
		/// logged rather than thrown.
		/// </summary>
		public override void Selected(UIPickerView pickerView, nint row, nint component)
		{
			try
			{
				if (component == 0)
				{
					_selectedHour = (int)row;
				}
				else if (component == 1)
				{
					_selectedMin = (int)row;
				}
				else if (component == 2)
				{
					_selectedAMPM = (int)row;
				}
				else if (component == _monthComponent)
				{
					_selectedMonth = (int)row;

					_picker.ReloadComponent(component);
				}
				else if (component == _yearComponent)
				{
					// Year rows count up from _earliestYear, and the wheel is reloaded only when
					// the year actually changes.
					var year = _earliestYear + (int)row;
					var needsReload = year != _selectedYear;
					_selectedYear = year;
					if (needsReload)
						_picker.ReloadComponent(component);
				}
				else if (component == _dayComponent)
				{
					_selectedDay = (int)row;
				}
				else
				{
					Logger.acceptException(new Exception($"Unknown component selected: {component}"));
					return;
				}

				SelectedTime();
			}
			catch (Exception ex)
			{
				Logger.acceptException(ex);
			}
		}
		#endregion
	}

	public class DatePickerView : UIPickerView
	{
		private DatePickerModel _model;
		Action _dateChanged;
		private UIColor _textColor;

		public DateTime Date
		{
			set
			{
				_model.SelectedDate = value;
			}
		}

		public Action DateChanged
		{
			set
			{
				_dateChanged = value;
				// The action is handed on only once a model exists; _dateChanged keeps it either
				// way.
				if (_model != null)
					_model.DateChanged = value;
			}
		}
		public int MinuteInterval
		{
			set { _model.MinuteInterval = value; }
		}

		public UIDatePickerMode Mode
		{
			set { _model.Mode = value; }
		}

		public bool HideDay
		{
			set { _model.HideDay = value; }
		}

		public TimeZoneInfo TimeZone
		{
			set { _model.TimeZone = value; }
		}

		public UIColor TextColor
		{
			set
			{
				_textColor = value;
				// Only labels present at this moment are recoloured; labels the picker adds later
				// keep their own colour.
				foreach(var view in this.Subviews)
				{
					if (view is UILabel)
					{
						(view as UILabel).TextColor = _textColor;
					}
				}
			}
		}

		/// <summary>
		/// Shows the selector's date and hands each date picked on the wheels back to it.
		/// </summary>
		public DateSelector Selector
		{
			set
			{
				// The interval is set before the date, so the minute division in SelectedDate uses
				// the selector's step.
				MinuteInterval = value.MinuteInterval;
				Date = value.Date;
				DateChanged = () => value.Select(Value);
			}
		}

		public DateTime Value => _model.Value;

		public void SetDate(DateTime date, bool animated)
		{
			Date = date;
		}

		#region Constructors
		public DatePickerView(bool clock24)
		{
			// The model gets this view so it can reload wheels, and assigning it to Model routes
			// row selections to it.
			_model = new DatePickerModel(this, null, clock24);

			Model = _model;
		}
		#endregion
	}
}
