/*
 * Label subclass adding a write-only Lines property that takes an int.
 */
using Xamarin.Forms;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraControls
{
    public class UltraLabel : Label
    {
        public int Lines { set { } }

        public UltraLabel()
        {
        }
	}
}
