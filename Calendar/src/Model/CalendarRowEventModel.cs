namespace Calendar.Model
{
	/// <summary>
	/// Where one event sits in a row: its day slot, how many days it spans, its start and end.
	/// </summary>
	public class CalendarRowEventModel
	{
		/// <summary>
		/// A time of day.
		/// </summary>
		public class HourMinute
		{
			public int Hour { get; set; }

			public int Minute { get; set; }
		}

		public IEvent Event { get; set; }

		public int Slots { get; set; }

		public int Day { get; set; }

		public bool LeftEndSquare { get; set; }

		public bool RightEndSquare { get; set; }

		public HourMinute StartTime { get; set; }

		public HourMinute EndTime { get; set; }

		public int StartMinutes { get; set; }

		public int EndMinutes { get; set; }

		/// <summary>
		/// For an entry without a time of day: the first of the lines it takes above the hours, and
		/// how many (0 for a timed event).
		/// </summary>
		public int Line { get; set; }

		public int Lines { get; set; }
	}
}
