namespace Calendar.Domain.Firebase
{
	/// <summary>
	/// Names the synced data uses.
	/// </summary>
	public static class Firebase
	{
		/// <summary>
		/// The unit a repeat counts in.
		/// </summary>
		public static class Keys
		{
			public const string CountTypeDay = "day";
			public const string CountTypeWeek = "week";
			public const string CountTypeMonth = "month";
			public const string CountTypeYear = "year";
		}
	}
}
