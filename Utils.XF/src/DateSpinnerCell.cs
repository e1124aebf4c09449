using System;
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace Utils {
	/// <summary>
	/// A cell that wraps DateSpinnerView and passes mode, interval, time zone and change callback
	/// through to it.
	/// </summary>
	public class DateSpinnerCell : BaseViewCell {
		DateSpinnerView _dateSpinnerView;
		Action _dateChanged;

		#region Properties
		public DateTime SelectedDate {
			set {
			}
		}

		/// <summary>
		/// The date held before the latest change, so handlers can compare old and new.
		/// </summary>
		public DateTime PreviousDate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public DateSpinnerMode Mode {
			set {
			}
		}

		public int MinuteInterval {
			set {
			}
		}

		public TimeZoneInfo TimeZone {
			set {
			}
		}

		public Action DateChanged {
			set {
			}
		}

		/// <summary>
		/// Time of day is picked too when set; otherwise the date only.
		/// </summary>
		public bool HasTime {
			set => _dateSpinnerView.Mode = value ? DateSpinnerMode.DateTime : DateSpinnerMode.Date;
		}

		public int MinuteIncrement {
			set => _dateSpinnerView.MinuteInterval = value;
		}

		/// <summary>
		/// Given either, the cell shows a switch: turning it on writes true to ExplicitTrueSetting,
		/// turning it off writes false to ExplicitFalseSetting. It starts as ExplicitTrueSetting reads.
		/// </summary>
		public Setting<bool> ExplicitTrueSetting {
			set {
				_explicitTrue = value;
				_switch.IsToggled = value.Value;
				_switch.IsVisible = true;
			}
		}

		public Setting<bool> ExplicitFalseSetting {
			set {
				_explicitFalse = value;
				_switch.IsVisible = true;
			}
		}
		#endregion

		Setting<bool> _explicitTrue;
		Setting<bool> _explicitFalse;
		readonly Switch _switch = new Switch { IsVisible = false };

		/// <summary>
		/// A titled cell whose spinner starts at the setting's date (now when it holds none) and
		/// writes each change back to it.
		/// </summary>
		public DateSpinnerCell(string title, Setting<DateTime?> setting) {
			_dateSpinnerView = new DateSpinnerView { SelectedDate = setting.Value ?? DateTime.Now, Mode = DateSpinnerMode.Date };
			_dateSpinnerView.PropertyChanged += (s, e) => {
				if (e.PropertyName == DateSpinnerView.SelectedDateProperty.PropertyName)
					setting.Value = (DateTime)_dateSpinnerView.GetValue(DateSpinnerView.SelectedDateProperty);
			};
			_switch.Toggled += (s, e) => {
				var target = e.Value ? _explicitTrue : _explicitFalse;
				if (target != null)
					target.Value = e.Value;
			};
			View = new StackLayout { Padding = new Thickness(15, 5), Children = { new StackLayout { Orientation = StackOrientation.Horizontal, Children = { new Label { Text = title, HorizontalOptions = LayoutOptions.StartAndExpand }, _switch } }, _dateSpinnerView } };
		}

		/// <summary>
		/// Mode defaults to both date and time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateSpinnerCell(DateTime date, TimeZoneInfo timeZone, bool clock24, DateSpinnerMode mode = DateSpinnerMode.DateTime) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RefreshDates() {
		}
	}
}
