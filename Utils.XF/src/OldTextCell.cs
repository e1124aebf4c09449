/*
 * A BaseViewCell with a grid field and write-only Caption and Subtitle properties, so both texts
 * can be assigned but not read back.
 */
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.XF.Controls.UltraCells;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using Xamarin.Forms;

namespace Utils {
	public class OldTextCell : BaseViewCell {
		Grid _grid;

		#region Properties
		public string Caption {
			set {
			}
		}

		public string Subtitle {
			set {
			}
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OldTextCell() {
		}
		#endregion
	}
}
