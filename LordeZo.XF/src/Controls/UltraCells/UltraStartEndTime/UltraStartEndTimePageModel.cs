/*
 * Holds a minute step; setting MinuteInterval also sets Interval to its number, so _15Minutes
 * gives 15.
 */
using LordeZo.ViewModels;

namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public class UltraStartEndTimePageModel : BaseViewModel
	{
		private MinuteInterval _minuteInterval;
		
		public int Interval { get; private set; }
		public MinuteInterval MinuteInterval {
			get { return _minuteInterval; }
			set
			{
				SetField(ref this._minuteInterval, value);
				Interval = (int)_minuteInterval;
			}
		}
		
		public UltraStartEndTimePageModel()
		{
		}
	}
}
