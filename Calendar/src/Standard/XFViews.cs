using System;
using Xamarin.Forms;

namespace Calendar.Standard.XF.Views
{
	/// <summary>
	/// A calendar screen body (year, month, day, list) that the primary page shows.
	/// </summary>
	public interface ICalendarView
	{
		View HeaderView { get; }

		void Unsubscribe ();

		void UpdateColors ();
	}

	/// <summary>
	/// The year screen body; setting Date moves it to that date's year.
	/// </summary>
	public interface IYearView : ICalendarView
	{
		DateTime Date { set; }
	}
}
