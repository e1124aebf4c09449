using AutoMapper;
using Calendar.Standard.Domain;
using Calendar.Standard.Helper;
using Calendar.Standard.Repositories;
using CoreGraphics;
using EventKit;
using UIKit;
using LordeZo;
using System.Collections.Concurrent;

namespace Calendar.Repositories
{
	/// <summary>
	/// Holds the mapper; its Store is the shared event store.
	/// </summary>
	public class CalendarRepository : ICalendarRepository, INativeCalendarRepository
	{
		IMapper _mapper;

		public EKEventStore Store => SharedEventStore.Store;

		public CalendarRepository(IMapper mapper)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// The EventKit calendar with the given identifier, or null.
		/// </summary>
		public EKCalendar GetNativeCalendar(string id)
		{
			return (Store ?? SharedEventStore.Store).GetCalendar(id);
		}

		public EKCalendar DefaultNativeCalendar => (Store ?? SharedEventStore.Store).DefaultCalendarForNewEvents;
	}
}
