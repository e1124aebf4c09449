/*
 * A BoxView subclass adding nothing beyond an empty constructor.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraControls
{
	public class UltraKeyboardBackground : BoxView
	{
		public UltraKeyboardBackground()
		{
		}
	}
}
