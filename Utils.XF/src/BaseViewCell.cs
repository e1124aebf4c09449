using System;
using System.Runtime.CompilerServices;
using LordeZo;
using Xamarin.Forms;

namespace Utils {
	/// <summary>
	/// Shared base for the custom cells here, adding accessory, selection style, an invalidate
	/// callback and navigation.
	/// </summary>
	public class BaseViewCell : ViewCell {
		Action _invalidate;
		/// <summary>
		/// Valid accessories are None, DisclosureIndicator, Checkbox, Checkmark, Detail and
		/// ReorderControl.
		/// </summary>
		ViewCellAccessory _accessory;
		ViewCellSelectionStyle _selection;

		#region Properties
		public Action Invalidate {
			set {
			}
		}

		/// <summary>
		/// Valid options: None, DisclosureIndicator, Checkbox, Checkmark, Detail, ReorderControl
		/// </summary>
		public ViewCellAccessory Accessory {
			set {
			}
		}

		/// <summary>
		/// Read-only, so it can only be assigned inside this class.
		/// </summary>
		public INavigation Navigation {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		#endregion
		#region Public void
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ForceUpdateSize() {
		}
		#endregion
		#region Properties
		/// <summary>
		/// The cell's label and its input, where it has them; a cell with either highlights on tap.
		/// </summary>
		public View LabelView { get; set; }
		public View InputView { get; set; }

		public ViewCellSelectionStyle SelectionStyle {
			set {
			}
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseViewCell() {
		}
	}
}
