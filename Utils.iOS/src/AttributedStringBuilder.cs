/*
 * Holds a piece of text and a set of UIKit string attributes in private fields; the parameterless
 * constructor leaves both unset.
 */
using Foundation;
using UIKit;
using LordeZo.XF.Controls;
using Xamarin.Forms.Platform.iOS;
using Utils.XF;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Utils;
using CoreGraphics;

namespace Utils
{
	public class AttributedStringBuilder
	{
		string _text;
		UIStringAttributes _attributes;

		public AttributedStringBuilder()
		{
		}
	}
}
