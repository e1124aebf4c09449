using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Utils {
	/// <summary>
	/// This is very similar to the 'TextCell' except the size and text of the cell is dynamically subsituted for whatever is selected.
	/// </summary>
	public class SelectorCell<TKey, TValue> : BaseViewCell {
		SelectorCellGrid _grid;
		/// <summary>
		/// Buttons are keyed by TKey, so each key can be added only once.
		/// </summary>
		Dictionary<TKey, TValue> _keyValues;
		Action<TKey> _selectionChanged;
		/// <summary>
		/// The key currently shown as selected.
		/// </summary>
		TKey _selected;

		#region Event handles
		/// <summary>
		/// Triggered when selection changes, returns the key of the selection.
		/// </summary>
		/// <value>The on selection changed.</value>
		public Action<TKey> SelectionChanged {
			set {
			}
		}
		#endregion

		#region Properties
		public TKey Selected {
			set {
			}
		}
		#endregion
		#region Public void
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateSelected() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RefreshButtons() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ButtonSelected(TKey key) {
		}
		#endregion

		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SelectorCell() {
		}
		#endregion

		/// <summary>
		/// Adding a key that is already present throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddButton(TKey key, TValue value) {
		}
	}
}
