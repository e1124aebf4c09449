using System;
using System.Runtime.CompilerServices;
using LordeZo;
using Xamarin.Forms;

namespace Utils {
	/// <summary>
	/// A ViewCell that exposes a callback for RefreshHeightCellBehavior and lets callers ask for
	/// its size to be recomputed.
	/// </summary>
	public class RefreshViewCell : ViewCell {
		/// <summary>
		/// Holds the callback given through OnRefreshSize, which the setter leaves open to
		/// replacement.
		/// </summary>
		Action _onRefreshSize;

		#region Properties
		/// <summary>
		/// This element is executed when the behavior <see cref="RefreshHeightCellBehavior"/> is applied,
		/// preferably set this after setting the behavior, not before but never remove it.
		/// </summary>
		public Action OnRefreshSize {
			set {
			}
		}
		#endregion
		#region Public void
		/// <summary>
		/// When you need to update the view, you can call this directly so the cell size will be reflected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ForceUpdateSize() {
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RefreshViewCell() {
		}
	}
}
