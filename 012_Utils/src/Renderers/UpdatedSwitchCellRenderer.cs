using System.Runtime.CompilerServices;
using Xamarin.Forms.Platform.iOS;

namespace Utils.Renderers
{
	/// <summary>
	/// Keeps the stock SwitchCellRenderer behavior; the subclass only gives the cell its own type.
	/// </summary>
	public class UpdatedSwitchCellRenderer : SwitchCellRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public UpdatedSwitchCellRenderer()
		{
		}
	}
}
