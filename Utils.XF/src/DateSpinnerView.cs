/*
 * Holds the state of a date spinner. The selected date is a two-way bindable property, and the
 * minute interval is a bindable property. Mode, hidden day, time zone and 24-hour clock are plain
 * fields behind their setters.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using LordeZo.XF.Controls.UltraCells;

namespace Utils {
	#region Extension
	public static class DateSpinnerViewExtensions {
	}
	#endregion

	public class DateSpinnerView : View {
		/// <summary>
		/// DateTime.Now is read once, when this static field is initialized, so every view without
		/// an explicit date shares that one moment instead of its own creation time.
		/// </summary>
		public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create("SelectedDate", typeof(DateTime), typeof(DateSpinnerView), DateTime.Now, BindingMode.TwoWay);
		DateTime _previousDate;

		/// <summary>
		/// The default interval is 1, and unlike SelectedDateProperty it uses the default binding
		/// mode.
		/// </summary>
		public static readonly BindableProperty MinuteIntervalProperty = BindableProperty.Create("MinuteInterval", typeof(int), typeof(DateSpinnerView), 1);
		DateSpinnerMode _mode = DateSpinnerMode.DateTime;
		bool _hideDay;
		TimeZoneInfo _timeZone;
		bool _clock24;
		Action _dateChanged;

		#region Properties
		public DateTime PreviousDate {
			set {
				_previousDate = value;
			}
		}

		public DateTime SelectedDate {
			set {
				// The stored value is compared first, so SetValue runs only when the date actually
				// differs.
				if ((DateTime)GetValue(SelectedDateProperty) != value) {
					SetValue(SelectedDateProperty, value);
				}
			}
		}

		public int MinuteInterval {
			set {
				SetValue(MinuteIntervalProperty, value);
			}
		}

		public DateSpinnerMode Mode {
			get => _mode;
			set {
				_mode = value;
			}
		}

		public bool HideDay {
			set {
				if (_hideDay != value) {
					_hideDay = value;
				}
			}
		}

		public TimeZoneInfo TimeZone {
			set {
			}
		}

		public Color TextColor {
			set {
			}
		}

		public bool Clock24 {
			set {
				if (_clock24 != value) {
					_clock24 = value;
				}
			}
		}

		public Action DateChanged {
			set {
			}
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateSpinnerView() {
		}
	}
}
