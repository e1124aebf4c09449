/*
 * Each value equals its minute count, so an int cast yields minutes.
 */
namespace LordeZo.XF.Controls.UltraCells.UltraStartEndTime
{
	public enum MinuteInterval
	{
		_1Minute = 1,
		_5Minutes = 5,
		_15Minutes = 15,
		_30Minutes = 30,
	}
}
