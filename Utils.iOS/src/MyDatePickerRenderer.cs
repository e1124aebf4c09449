/*
 * Registers this renderer for every Xamarin.Forms DatePicker; property changes go straight to the
 * base DatePickerRenderer, and nothing is added.
 */
using System.ComponentModel;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LordeZo.XF.Controls;

[assembly: ExportRenderer(typeof(DatePicker), typeof(Utils.MyDatePickerRenderer))]

namespace Utils
{

	public class MyDatePickerRenderer : DatePickerRenderer
	{
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
		}
	}
}
