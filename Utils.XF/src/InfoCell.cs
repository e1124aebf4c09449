/*
 * A BaseViewCell that keeps a string field and exposes only a write-only Text property.
 */
using System.Runtime.CompilerServices;
using LordeZo.XF.Fluent;
using Xamarin.Forms;

namespace Utils {
	public class InfoCell : BaseViewCell {
		string _text;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InfoCell() {
		}

		#region Properties
		public string Text {
			set {
			}
		}
		#endregion
	}
}
