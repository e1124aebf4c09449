using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Utils.XF.Pages
{
	/// <summary>
	/// Base page that turns on the iOS safe area by default.
	/// </summary>
	public class BaseContentPage : ContentPage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseContentPage()
		{
			UseSafeArea(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UseSafeArea(bool useSafeArea)
		{
			// Platform-specific setting; only iOS is affected.
			On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(useSafeArea);
		}
	}
}
