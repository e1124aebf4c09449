// Placeholders of helper stubs-forms for types owned by stubs-uikit; deleted at merge.
namespace UIKit
{
	public class UISlider : UIControl
	{
	}
}
