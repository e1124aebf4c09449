using System;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using EventKit;
using LordeZo;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Start, end, all-day flag and colour of any calendar entry: calendar events carry their own,
	/// other entries fall on their Date, all day, in their own colour.
	/// </summary>
	public static class EventExtensions
	{
		extension(IEvent ev)
		{
			public DateTime StartDate => ev is CalendarEvent c ? c.StartDate : ev.Date;

			public DateTime EndDate => ev is CalendarEvent c ? c.EndDate : ev.Date;

			public bool AllDay => ev is CalendarEvent c ? c.IsAllDay : true;

			public DateTimeOffset Start => new DateTimeOffset(ev.StartDate);

			public UIColor Color => (ev is CalendarEvent c ? c.Calendar?.Color : (ev as BaseEvent)?.Color).ToUIColor();

			public string UniqueId => ev.Id;

			/// <summary>
			/// The stored EventKit event behind the entry, when there is one.
			/// </summary>
			public EKEvent native => SharedEventStore.Store.EventFromIdentifier(ev.Id);
		}

		/// <summary>
		/// The event as the app's model.
		/// </summary>
		public static CalendarEvent ToModel(this EKEvent ev, bool withAttachments)
		{
			return Utils.ContainerResolver.Resolve<AutoMapper.IMapper>().Map<CalendarEvent>(ev);
		}

		extension(CalendarEvent ev)
		{
			/// <summary>
			/// True until the event has ended.
			/// </summary>
			public bool IsActive => ev.EndDate >= DateTime.Now;
		}

		/// <summary>
		/// The first day of the week that holds the date, weeks starting on the given day.
		/// </summary>
		public static DateTime StartOfWeek(this DateTime date, DayOfWeek start)
		{
			return date.Date.AddDays(-((7 + (date.DayOfWeek - start)) % 7));
		}
	}
}
