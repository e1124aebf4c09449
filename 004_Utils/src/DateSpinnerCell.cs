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
		#endregion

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
