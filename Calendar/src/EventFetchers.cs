using System;
using System.Collections.Generic;
using System.Linq;
using EventKit;

namespace Calendar
{
	/// <summary>
	/// What changed among the events: those added, removed and changed.
	/// </summary>
	public class EventSubscriberDeltas
	{
		public List<IEvent> Added { get; set; } = new List<IEvent> ();

		public List<IEvent> Removed { get; set; } = new List<IEvent> ();

		public List<IEvent> Changed { get; set; } = new List<IEvent> ();
	}

	/// <summary>
	/// The sources of extra entries (reminder lists and the like) and the entries last fetched from
	/// them for a range of days, kept in step with saves and deletes.
	/// </summary>
	public class EventFetchers : List<IEventFetcher>
	{
		List<IEvent> _events = new List<IEvent> ();

		public DateTime From { get; private set; }

		public DateTime DateTo { get; private set; }

		/// <summary>
		/// Fetches each day of [from, to) from every source, keeps the entries and hands them on. A
		/// source added meanwhile joins the next fetch.
		/// </summary>
		public async void All (DateTime from, DateTime to, Action<List<IEvent>> fetched)
		{
			var events = new List<IEvent> ();
			for (var day = from.Date; day < to; day = day.AddDays (1))
				foreach (var fetcher in ToArray ())
					events.AddRange (await fetcher.FetchEvents (day, CalendarDisplayType.Day));
			From = from;
			DateTo = to;
			_events = events;
			fetched (events);
		}

		/// <summary>
		/// Hands the fetched entries on with their ids.
		/// </summary>
		public void ProcessFetchers (DateTime from, DateTime to, List<IEvent> events, EventSubscriberDeltas result,
			Action<DateTime, DateTime, List<IEvent>, List<string>, EventSubscriberDeltas> process)
		{
			process (from, to, events, events.Select (e => e.UniqueId()).ToList (), result);
		}

		public void EventsUpdated (EventSubscriberDeltas result)
		{
			_events.RemoveAll (e => result.Changed.Any (c => c.UniqueId () == e.UniqueId ()));
			_events.AddRange (result.Changed);
		}

		public void Delete (EKEvent native)
		{
			_events.RemoveAll (e => e.UniqueId() == native.EventIdentifier);
		}
	}
}
