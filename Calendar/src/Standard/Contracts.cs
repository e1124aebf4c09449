using System;

namespace Calendar.Standard.Contracts
{
	/// <summary>
	/// The calendar settings; Changed is raised after they change.
	/// </summary>
	public interface ICalendarSettings
	{
		event Action Changed;
	}
}
