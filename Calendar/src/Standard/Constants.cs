namespace Calendar.Standard.Constants
{
	/// <summary>
	/// Which date of a contact an event stands for.
	/// </summary>
	public enum ContactType
	{
		Birthday,
		Anniversary,
		Other
	}

	/// <summary>
	/// Where the events are read from.
	/// </summary>
	public enum Service
	{
		Device
	}
}
