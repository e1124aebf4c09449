/*
 * A ViewCell that keeps a BoxView and a StackLayout as fields and exposes a write-only Color
 * Value.
 */
using System.Runtime.CompilerServices;
using LordeZo;
using Xamarin.Forms;

namespace Utils {
    public class ColorCell : ViewCell {
		BoxView box;
		StackLayout _border;

		#region Properties
		public Color Value {
			set {
			}
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorCell() {
		}
	}
}
