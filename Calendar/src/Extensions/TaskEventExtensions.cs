using EventKit;

namespace Extensions
{
	/// <summary>
	/// Conversions between EventKit reminders and tasks. Task priorities run None 0, Low 1,
	/// Medium 2, High 3; EventKit uses 0 for none, 1-4 high, 5 medium and 6-9 low.
	/// </summary>
	public static class TaskEventExtensions
	{
		public static int FromEKPriority (nint priority)
		{
			if (priority <= 0 || priority > 9)
				return 0;
			if (priority < 5)
				return 3;
			if (priority == 5)
				return 2;
			return 1;
		}

		public static nint ToEKPriority (int priority)
		{
			switch (priority) {
			case 3:
				return 1;
			case 2:
				return 5;
			case 1:
				return 9;
			default:
				return 0;
			}
		}

		/// <summary>
		/// True when the reminder is due at a time of day, not only on a day.
		/// </summary>
		public static bool HasDueDateTime (this EKReminder reminder)
		{
			var due = reminder.DueDateComponents;
			return due != null && due.Hour >= 0 && due.Hour < 24;
		}
	}
}
