/*
 * A ViewCell built from a starting DateTime that keeps a month number, a grid and a change action,
 * exposing Month and MonthChanged as write-only.
 */
using System;
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.XF;
using Xamarin.Forms;

namespace Utils {
	public class MonthSelectorCell : ViewCell {
		Grid _grid;
		int _month;
		Action _monthChanged;

		#region Properties
		public int Month {
			set {
			}
		}

		public Action MonthChanged {
			set {
			}
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonthSelectorCell(DateTime selectedDate) {
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetButton(Button button) {
		}
	}
}
