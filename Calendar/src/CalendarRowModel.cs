using System;
using System.Collections.Generic;
using CoreGraphics;
using LordeZo;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Layout of one calendar row: the hour it starts at, hour height, column widths as parts of
	/// the row width, and the native views placed on it (kept while printing).
	/// </summary>
	public class CalendarRowModel
	{
		readonly List<UIView> _nativeControls = new List<UIView> ();

		public int RowNumber { get; set; }

		public int StartHour { get; set; }

		public float OneHourHeight { get; set; } = 20;

		public float ReminderHeight { get; set; } = 16;

		public Dictionary<int, float> ColumnWidths { get; set; } = new Dictionary<int, float> ();

		public bool Printing { get; set; }

		public CGRect PrintFrame { get; set; }

		/// <summary>
		/// Height for the events: one reminder line per event.
		/// </summary>
		public float RequiredRowHeightForEvents (List<IEvent> events)
		{
			return (events?.Count ?? 0) * ReminderHeight;
		}

		/// <summary>
		/// A view placed while printing takes the print frame.
		/// </summary>
		public void AddNativeControl (UIView view, bool printing)
		{
			_nativeControls.Add (view);
			Printing = printing;
			if (printing)
				view.Frame = PrintFrame;
		}

		public void Clear ()
		{
			_nativeControls.Clear ();
		}
	}

	/// <summary>
	/// Sizes and labels the day cells of the year rows.
	/// </summary>
	public interface ICalendarRowHelper
	{
		nfloat MinDayHeight { get; }

		bool ShowDayNames { get; }

		bool UseMonthNames { get; }

		nfloat GetDayHeightByWidth (nfloat width, DateTime date);

		string GetDayOfWeekInitial (DayOfWeek day);
	}

	/// <summary>
	/// Paints the day backgrounds of a year row.
	/// </summary>
	public interface ICalendarRowBackgroundPainter
	{
		void Draw (CGContext ctx, EventCalendarRow row, Calendar.Standard.Helper.IViewColorHelper helper, DateTime viewDate);
	}

	/// <summary>
	/// A row that is handed the events of its date range when they are loaded.
	/// </summary>
	public interface IEventRequestSubscriber
	{
		DateTime From { get; }

		DateTime To { get; }

		void SetEvents (DateTime from, DateTime to, List<IEvent> events, bool force = false);
	}
}
