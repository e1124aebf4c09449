/*
 * A page, generic in the item type, built around a PickerCell of that same type and holding one
 * item of it.
 */
using System.Runtime.CompilerServices;
using LordeZo;
using Xamarin.Forms;
using LordeZo.XF.Fluent;
using Utils.Cells;

namespace Utils {
	public class PickerCellPage<T> : DefaultContentPage {
		PickerCell<T> _picker;
		T _item;

		#region Properties
		/// <summary>
		/// Write-only, with no getter.
		/// </summary>
		public T Value {
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PickerCellPage(PickerCell<T> picker) {
		}
		#endregion
	}
}
