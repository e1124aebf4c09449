/*
 * Picker modes for a date spinner; the start/end time page uses Time.
 */
using System;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.UltraCells
{
	public enum DateSpinnerMode
	{
		Date,
		DateTime,
		MonthYear,
		Time,
	}
}
