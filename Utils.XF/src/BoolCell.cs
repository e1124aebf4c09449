/*
 * Extends SwitchCell with a public ValueChanged delegate field; because it is a field and not an
 * event, assigning it replaces any earlier handler.
 */
using System.Runtime.CompilerServices;
using LordeZo;
using Xamarin.Forms;

namespace Utils {
	public class BoolCell : SwitchCell {
		public SwitchCellEventHandler ValueChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BoolCell() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnToggled(object sender, ToggledEventArgs e) {
		}
	}
}
