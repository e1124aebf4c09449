namespace Calendar.Repositories
{
	/// <summary>
	/// The reminder the app keeps in a list for itself; its title marks it among the user's.
	/// </summary>
	public static class ReminderService
	{
		public const string TITLE = "allano";
	}
}
