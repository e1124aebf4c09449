using System;
using System.Linq;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Calendar.Standard.XF.Setup;
using EventKit;
using Foundation;
using LordeZo;
using Newtonsoft.Json;
using Reminders.Standard;
using UIKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Calendar
{
	/// <summary>
	/// Start, end, all-day flag and colour of any calendar entry: calendar events carry their own,
	/// other entries fall on their Date, all day, in their own colour.
	/// </summary>
	public static class EventExtensions
	{
		public static DateTime StartDate(this IEvent ev) => ev is CalendarEvent c ? c.StartDate : ev.Date;

		public static DateTime EndDate(this IEvent ev) => ev is CalendarEvent c ? c.EndDate : ev.Date;

		public static bool AllDay(this IEvent ev) => ev is CalendarEvent c ? c.IsAllDay : true;

		public static DateTimeOffset Start(this IEvent ev) => new DateTimeOffset(ev.StartDate());

		/// <summary>
		/// A calendar event shows its own colour when it was given one, else its calendar's.
		/// </summary>
		public static UIColor Color(this IEvent ev) => (ev is CalendarEvent c ? c.Color ?? c.Calendar?.Color : (ev as BaseEvent)?.Color).ToUIColor();

		public static void Color(this IEvent ev, UIColor value)
		{
			if (ev is CalendarEvent c)
				c.Color = value.CGColor.ToRGBA();
			else if (ev is BaseEvent b)
				b.Color = value.CGColor.ToRGBA();
		}

		public static void CategoryTag(this IEvent ev, string value)
		{
			if (ev is CalendarEvent c)
				c.CategoryTag = value;
			ev.Save();
		}

		public static string UniqueId(this IEvent ev) => ev.Id;

		/// <summary>
		/// The stored EventKit event behind the entry, when there is one: the occurrence it shows.
		/// </summary>
		public static EKEvent native(this IEvent ev) => Occurrence(ev.Id, ev.StartDate());

		/// <summary>
		/// The event's occurrence that starts at the date; the event itself where none does.
		/// </summary>
		public static EKEvent Occurrence(string id, DateTime start) => OccurrenceOn(id, start) ?? SharedEventStore.Store.EventFromIdentifier(id);

		/// <summary>
		/// The event's occurrence that starts at the date; null where none does.
		/// </summary>
		public static EKEvent OccurrenceOn(string id, DateTime start)
		{
			var store = SharedEventStore.Store;
			return store.EventsMatching(store.PredicateForEvents((NSDate)start, (NSDate)start.AddDays(1), null))
				.FirstOrDefault(e => e.EventIdentifier == id);
		}

		/// <summary>
		/// Where the event takes place: its location's coordinates (0 when it has none) and text.
		/// </summary>
		public static double MapLatitude(this IEvent ev) => ev.native()?.StructuredLocation?.GeoLocation?.Coordinate.Latitude ?? 0;

		public static double MapLongitude(this IEvent ev) => ev.native()?.StructuredLocation?.GeoLocation?.Coordinate.Longitude ?? 0;

		public static string MapAddress(this IEvent ev) => (ev as CalendarEvent)?.Location;

		/// <summary>
		/// A calendar event's own values (colour, completion, category), which EventKit does not
		/// hold, are kept in the preferences under its id; a task is saved in its list. The
		/// calendars are then told of the change.
		/// </summary>
		public static void Save(this IEvent ev)
		{
			if (ev is TaskEvent task)
				Utils.ContainerResolver.Resolve<ITaskEventRepository>().Save(task);
			else if (ev is CalendarEvent c)
				Preferences.Set("Event " + c.Id, JsonConvert.SerializeObject(new { c.Color, c.IsCompleted, c.CategoryTag, c.Attachments }));
			MessagingCenter.Send<object>(ev, Messages.CalendarChanged);
		}

		public static bool isAllDay(this IEvent ev) => ev.AllDay();

		/// <summary>
		/// The app's own record of the event, with its attachments.
		/// </summary>
		public static CalendarEvent getLordeZoCalendar(this IEvent ev) => (CalendarEvent)ev;

		/// <summary>
		/// Opens the event's notes in the event editor.
		/// </summary>
		public static void ShowNote(this IEvent ev, UIViewController controller)
		{
			((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).EditEventNotes(ev);
		}

		/// <summary>
		/// Tells the calendars that the event changed.
		/// </summary>
		public static void UpdateNotifications(this IEvent ev, bool allDay)
		{
			MessagingCenter.Send<object>(ev, Messages.CalendarChanged);
		}

		/// <summary>
		/// Moves the event in its calendar to start at the time, keeping its length.
		/// </summary>
		public static void MoveTo(this IEvent ev, DateTime start)
		{
			((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).EditEvent(ev.Id, ev.StartDate(), start, start + (ev.EndDate() - ev.StartDate()));
		}

		public static void Delay(this IEvent ev, int minutes)
		{
			ev.MoveTo(ev.StartDate().AddMinutes(minutes));
		}

		/// <summary>
		/// The event takes the named colour (a Xamarin.Forms colour name).
		/// </summary>
		public static void SetCompletionColor(this IEvent ev, string color)
		{
			ev.Color(((Xamarin.Forms.Color)new ColorTypeConverter().ConvertFromInvariantString(color)).ToUIColor());
			ev.Save();
		}

		/// <summary>
		/// The event as the app's model.
		/// </summary>
		public static CalendarEvent ToModel(this EKEvent ev, bool withAttachments)
		{
			return Utils.ContainerResolver.Resolve<AutoMapper.IMapper>().Map<CalendarEvent>(ev);
		}

		/// <summary>
		/// True until the event has ended.
		/// </summary>
		public static bool IsActive(this CalendarEvent ev) => ev.EndDate >= DateTime.Now;

		/// <summary>
		/// Reads back the values Save kept for the event.
		/// </summary>
		public static void LoadAppValues(this CalendarEvent ev)
		{
			JsonConvert.PopulateObject(Preferences.Get("Event " + ev.Id, "{}"), ev);
		}

		/// <summary>
		/// Calendars the app keeps apart from EventKit; this tree keeps every calendar in EventKit.
		/// </summary>
		public static bool IsPrivateCalendar(this CalendarEvent ev) => false;

		/// <summary>
		/// A repeating event asks before it is removed.
		/// </summary>
		public static bool ShowSpan(this CalendarEvent ev) => ev.native()?.HasRecurrenceRules == true;

		/// <summary>
		/// The attendees of an event the user was invited to; null when it has none.
		/// </summary>
		public static EKParticipant[] Invitation(this CalendarEvent ev) => ev.native()?.Attendees;

		/// <summary>
		/// EventKit keeps no spam state, so the spam button goes with the actions.
		/// </summary>
		public static void MarkAsSpam(this CalendarEvent ev, Action addAsAction, Action addAsOption)
		{
			addAsAction();
		}

		/// <summary>
		/// Removes the occurrence on the date from its calendar, through the calendar helper.
		/// </summary>
		public static void Remove(this CalendarEvent ev, DateTime date, Standard.Domain.Calendar calendar)
		{
			((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).DeleteEvent(ev.Id, date);
		}

		public static void DeleteAsSpam(this CalendarEvent ev, DateTime date, Standard.Domain.Calendar calendar)
		{
			ev.Remove(date, calendar);
		}

		public static void Delete(this TaskEvent task)
		{
			Utils.ContainerResolver.Resolve<ITaskEventRepository>().Delete(task);
		}

		public static string Key(this CategoryTag tag) => tag.ToString();

		/// <summary>
		/// The first day of the week that holds the date, weeks starting on the given day.
		/// </summary>
		public static DateTime StartOfWeek(this DateTime date, DayOfWeek start)
		{
			return date.Date.AddDays(-((7 + (date.DayOfWeek - start)) % 7));
		}
	}
}
