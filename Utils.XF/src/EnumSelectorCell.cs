/*
 * A SelectorCell whose keys are of type T and whose display values are strings; T is
 * unconstrained.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Utils;

namespace Utils {
    public class EnumSelectorCell<T> : SelectorCell<T, string> {
        #region Create
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnumSelectorCell() {
        }
        #endregion
    }
}
