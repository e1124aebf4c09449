using System;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// One entry shown in the calendar: a native event, a contact date or a reminder list.
	/// </summary>
	public interface IEvent
	{
		string Id { get; }

		string CalendarId { get; }

		string Title { get; }

		DateTime Date { get; }

		bool Completed { get; }

		object Populate ();

		UIFont GetFont (string text, EventPainterModel model);
	}
}
