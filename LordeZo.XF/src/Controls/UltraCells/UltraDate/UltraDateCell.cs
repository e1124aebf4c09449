using System;
using Xamarin.Forms;
using LordeZo.Controls.Extensions;

namespace LordeZo.XF.Controls.UltraCells.UltraDate
{
	/// <summary>
	/// Cell showing one date as relative text in its detail label.
	/// </summary>
	public class UltraDateCell : UltraViewCell
	{
		public static readonly BindableProperty DateProperty = BindableProperty.Create(
			nameof(Date), typeof(DateTime), typeof(UltraDateCell), DateTime.Today,
			propertyChanged: (b, o, n) => ((UltraDateCell)b).DetailTextField = ((DateTime)n).ToRelativeTime(),
			defaultBindingMode: BindingMode.TwoWay);

		public DateTime Date { get { return (DateTime)GetValue(DateProperty); } set { SetValue(DateProperty, value); } }
	}
}
