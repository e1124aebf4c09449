/*
 * Part of iOSEventHelper that turns store occurrences and contact dates into the app's IEvent
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using Contacts;
using Foundation;

namespace Calendar.Helpers
{
    /// <summary>
    /// Events of the shared store, and contact dates, as the app's events.
    /// </summary>
    public partial class iOSEventHelper : Calendar.Interfaces.IiOSEventHelper
    {
        public IEvent GetEvent(string id, DateTime start)
        {
            // Null when no occurrence matches id and start, because ?. skips the conversion.
            return EventExtensions.OccurrenceOn(id, start)?.ToModel(false);
        }

        public void AddEvent(List<IEvent> events, ContactModel contact, DateTime date, string title, CalendarEventType type)
        {
            // The id is the contact's Id, a colon and the day as yyyyMMdd, so a contact gets one
            // id per day; the event runs from that midnight to the next.
            var id = contact.Id + ":" + date.ToString("yyyyMMdd");
            events.Add(new CalendarEvent { Id = id, IdString = id, Title = title, CalendarEventType = type,
                StartDate = date.Date, EndDate = date.Date.AddDays(1), IsAllDay = true });
        }
    }
}
