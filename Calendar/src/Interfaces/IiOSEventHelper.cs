using System;
using System.Collections.Generic;
using Contacts;
using EventKit;

namespace Calendar.Interfaces
{
	public interface IiOSEventHelper
	{
		/// <summary>
		/// The native EventKit event with that id, at that start, as the app's event.
		/// </summary>
		IEvent GetEvent(string id, DateTime start);

		/// <summary>
		/// Adds a contact's date to the events as an all-day entry with the given title.
		/// </summary>
		void AddEvent(List<IEvent> events, ContactModel contact, DateTime date, string title, Calendar.Standard.Domain.CalendarEventType type);
	}
}
