/*
 * Registers iOS renderers for EnhancedListView and BaseViewCell through assembly attributes. The
 * list renderer copies the element's Bounces value onto the native table after each element change
 * and after each property change, so the native setting follows the shared element.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using CoreGraphics;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using LordeZo.XF.Controls;
using Utils.XF;
using Utils;
using LordeZo;

[assembly: ExportRenderer(typeof(Utils.EnhancedListView), typeof(Utils.EnhancedListViewRenderer))]
[assembly: ExportCell(typeof(Utils.BaseViewCell), typeof(Utils.BaseViewCellRenderer))]

namespace Utils
{
	/// <summary>
	/// Applies its settings on element changes and on property changes.
	/// </summary>
	public class EnhancedListViewRenderer : ListViewRenderer
	{
		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// This runs after the base handler, so the native control already reflects the change;
			// it runs for every property, not only Bounces.
			ApplySettings();
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
		{
			base.OnElementChanged(e);
			ApplySettings();
		}

		void ApplySettings()
		{
			// Only an EnhancedListView carries a Bounces setting to copy; any other element is
			// skipped.
			if (Element is EnhancedListView list)
				Control.Bounces = list.Bounces;
		}
	}

	/// <summary>
	/// Maps BaseViewCell settings onto the native cell's accessory and selection style.
	/// </summary>
	public class BaseViewCellRenderer : ViewCellRenderer
	{
		static void UpdateAccessory(UITableViewCell cell, BaseViewCell core)
		{
		}

		static void UpdateSelectionStyle(UITableViewCell cell, BaseViewCell core)
		{
		}
	}
}
