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
	}
}
