using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LordeZo.XF.iOS.Renderers
{
	/// <summary>
	/// Renderer of the Ultra switch.
	/// </summary>
	public class UltraSwitchRenderer : ViewRenderer<Switch, UIKit.UISwitch>
	{
	}
}
