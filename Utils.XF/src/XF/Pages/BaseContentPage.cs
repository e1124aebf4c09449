using System.Collections.Generic;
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

		public static readonly BindableProperty StyleIdProperty = StyleIds.StyleIdProperty;

		protected ILog _log { get; set; }

		/// <summary>
		/// The layout the page's views stack up in; made and set as the content on first use.
		/// </summary>
		public StackLayout FindContentView() => Content as StackLayout ?? (StackLayout)(Content = new StackLayout());

		public IList<View> Children => FindContentView().Children;

		/// <summary>
		/// Bar colours the page wants from the navigation page holding it.
		/// </summary>
		public Color NavigationBarBackgroundColor { get; set; } = Color.Default;

		public Color NavigationBarTextColor { get; set; } = Color.Default;

		/// <summary>
		/// Tint of the bar buttons the page's toolbar items become.
		/// </summary>
		public Color OtherButtonColor { get; set; } = Color.Default;

		protected override void OnParentSet()
		{
			base.OnParentSet();
			if (Parent is Xamarin.Forms.NavigationPage navigationPage)
			{
				if (NavigationBarBackgroundColor != Color.Default)
					navigationPage.BarBackgroundColor = NavigationBarBackgroundColor;
				if (NavigationBarTextColor != Color.Default)
					navigationPage.BarTextColor = NavigationBarTextColor;
			}
		}
	}
}
