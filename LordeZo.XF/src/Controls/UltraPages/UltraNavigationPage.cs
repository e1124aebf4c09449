/*
 * NavigationPage subclass exposing SetLargeTitleDisplay, which takes one boolean flag.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraPages
{
    public class UltraNavigationPage : NavigationPage
    {
        public void SetLargeTitleDisplay(bool always)
        {
        }
    }
}
