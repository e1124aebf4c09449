/*
 * Shows a start and an end time as relative text and edits them on a pushed time page. The labels
 * are refreshed by the bindable properties' change callbacks, and once in the constructor for the
 * defaults. A tap works only after the accessory becomes a disclosure indicator. It opens
 * UltraStartEndTimePage with a one-minute step, the current values, the time zone and
 * SaveSelectedDate, which copies the page's values back on each change.
 */
using System;
using LordeZo.XF.Builders;
using LordeZo.XF.Controls.UltraEnums;

using Xamarin.Forms;
using LordeZo.Controls.Extensions;
using LordeZo.XF.Controls.UltraCells.UltraStartEndTime;
using LordeZo.XF.Pages;

namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public class UltraStartEndTimeCell : UltraViewCell
	{
		/// <summary>
		/// The default is the moment of type initialisation plus 15 minutes (plus 30 for End). It
		/// is evaluated once and shared by every cell.
		/// </summary>
		public static readonly BindableProperty StartProperty = BindableProperty.Create (
			"Start",
			typeof(DateTime),
			typeof(UltraStartEndTimeCell),
			defaultValue: DateTime.Now.Date.Add (DateTime.Now.TimeOfDay.Add (TimeSpan.FromMinutes (15))),
			propertyChanged: (b, o, n) => ((UltraStartEndTimeCell)b).UpdateStartLabel ((DateTime)n),
			defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty EndProperty = BindableProperty.Create (
			"End",
			typeof(DateTime),
			typeof(UltraStartEndTimeCell),
			defaultValue: DateTime.Now.Date.Add (DateTime.Now.TimeOfDay.Add (TimeSpan.FromMinutes (30))),
			propertyChanged: (b, o, n) => ((UltraStartEndTimeCell)b).UpdateEndLabel ((DateTime)n),
			defaultBindingMode: BindingMode.TwoWay);
		
		public static readonly BindableProperty TimeZoneProperty = BindableProperty.Create (
			"TimeZone",
			typeof(TimeZoneInfo),
			typeof(UltraStartEndTimeCell),
			defaultValue: TimeZoneInfo.Local);
		
		/// <summary>
		/// Starts as the current culture's short time pattern; setting TimeFormat only affects
		/// labels produced by later Start or End changes.
		/// </summary>
		private string _timeFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
		private INavigation _navigation;
		
		public DateTime Start { get { return (DateTime)GetValue (StartProperty); } set { SetValue (StartProperty, value); } }
		public DateTime End { get { return (DateTime)GetValue (EndProperty); } set { SetValue (EndProperty, value); } }
		
		private void UpdateStartLabel(DateTime value)
		{
			TextField = value.ToRelativeTime (_timeFormat, "X. minute");
		}
		
		private void UpdateEndLabel(DateTime value)
		{
			DetailTextField = value.ToRelativeTime (_timeFormat, "X. minute");
		}
		
		public TimeZoneInfo TimeZone{ get { return (TimeZoneInfo)this.GetValue (TimeZoneProperty); } set { this.SetValue (TimeZoneProperty, value); } }
		public string TimeFormat { set { this._timeFormat = value; } }
		
		public INavigation Navigation { set { this._navigation = value; } }
		
		public UltraStartEndTimeCell ()
		{
			// Needed because the change callbacks do not fire for default values, which would
			// leave both labels unset.
			UpdateStartLabel ((DateTime)StartProperty.DefaultValue);
			UpdateEndLabel ((DateTime)EndProperty.DefaultValue);
		}
		
		protected override void AccessoryChanged ()
		{
			// Tapping does nothing until this branch runs, because the constructor adds no
			// handler.
			if (Accessory == UltraViewCellAccessory.DisclosureIndicator) {
				Tapped += OnTapped;
			} else {
				Tapped -= OnTapped;
			}
		}
		
		private async void OnTapped(object sender, EventArgs e)
		{
			var page = new UltraStartEndTimePage (TimeSpan.FromMinutes(1), Start, End, TimeZone, SaveSelectedDate);
			await _navigation.PushAsync (page);
		}
		
		private void SaveSelectedDate(UltraStartEndTimePage page)
		{
			Start = page.Start;
			End = page.End;
		}
	}
}
