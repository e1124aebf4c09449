using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calendar
{
	/// <summary>
	/// Which calendar screen events are fetched for.
	/// </summary>
	public enum CalendarDisplayType
	{
		Year,
		Month,
		Week,
		Day,
		List
	}

	/// <summary>
	/// A source of extra calendar entries (for example reminder lists) for a given day.
	/// </summary>
	public interface IEventFetcher
	{
		Task<List<IEvent>> FetchEvents (DateTime date, CalendarDisplayType builderType);
	}

	/// <summary>
	/// Opens an entry for editing and fills the menu shown for it.
	/// </summary>
	public interface IEventEditor
	{
		void Edit (IEvent evToEdit);

		void SetupMenu (Utils.IMenuView menu, IEvent ev);
	}
}
