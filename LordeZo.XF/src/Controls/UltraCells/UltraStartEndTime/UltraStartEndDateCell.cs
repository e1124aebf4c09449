/*
 * Shows a start and an end date, each through ToRelativeTime, and edits both on a pushed page. A
 * tap builds an UltraStartEndDatePage from the current Start and End plus SaveSelectedDate. The
 * page calls SaveSelectedDate on each change, so both values, bound two-way by default, follow the
 * edits live. Navigation must be set before the first tap.
 */
using System;
using Xamarin.Forms;
using LordeZo.Controls.Extensions;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public class UltraStartEndDateCell : UltraViewCell
	{
		/// <summary>
		/// Both defaults are today's date, captured once when the type is initialised rather than
		/// when each cell is made.
		/// </summary>
		public static readonly BindableProperty StartProperty = BindableProperty.Create (
			"Start",
			typeof(DateTime),
			typeof(UltraStartEndDateCell),
			defaultValue: DateTime.Now.Date,
			propertyChanged: (b, o, n) => ((UltraStartEndDateCell)b).TextField = ((DateTime)n).ToRelativeTime (),
			defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty EndProperty = BindableProperty.Create (
			"End",
			typeof(DateTime),
			typeof(UltraStartEndDateCell),
			defaultValue: DateTime.Now.Date,
			propertyChanged: (b, o, n) => ((UltraStartEndDateCell)b).DetailTextField = ((DateTime)n).ToRelativeTime (),
			defaultBindingMode: BindingMode.TwoWay);
		
		private INavigation _navigation;
		
		public DateTime Start { get { return (DateTime)this.GetValue (StartProperty); } set { this.SetValue (StartProperty, value); } }
		public DateTime End { get { return (DateTime)this.GetValue (EndProperty); } set { this.SetValue (EndProperty, value); } }
		
		public INavigation Navigation { set { this._navigation = value; } }
		
		/// <summary>
		/// The handler is attached here. A disclosure indicator keeps it attached once, so one tap
		/// pushes one page; another accessory lets it go.
		/// </summary>
		public UltraStartEndDateCell ()
		{
			Tapped += OnTapped;
		}
	
		protected override void AccessoryChanged ()
		{
			// Removing the handler first keeps it attached at most once, even though the
			// constructor already added it.
			if (Accessory == UltraViewCellAccessory.DisclosureIndicator) {
				Tapped -= OnTapped;
				Tapped += OnTapped;
			} else {
				Tapped -= OnTapped;
			}
		}
		
		private async void OnTapped(object sender, EventArgs e)
		{
			var page = new UltraStartEndDatePage (Start, End, SaveSelectedDate);
			await _navigation.PushAsync (page);
		}
		
		private void SaveSelectedDate(UltraStartEndDatePage page)
		{
			Start = page.Start;
			End = page.End;
		}
	}
}
