/*
 * Frame subclass serving as the library's own frame control type.
 */
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraControls
{
    public class UltraFrame : Frame
	{
		public UltraFrame()
		{
		}
	}
}
