/*
 * Entry subclass exposing a write-only ClearButtonMode property and a private refresh hook.
 */
using Xamarin.Forms;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraControls
{
    public class UltraEntry : Entry
    {
        public ClearButtonMode ClearButtonMode { set { } }

        private void DoRefresh()
        {
        }

        public UltraEntry()
        {
        }
    }
}
