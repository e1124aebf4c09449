using System;
using Calendar.Repositories;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Calendar.Standard.XF.Setup;
using EventKit;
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
		extension(IEvent ev)
		{
			public DateTime StartDate => ev is CalendarEvent c ? c.StartDate : ev.Date;

			public DateTime EndDate => ev is CalendarEvent c ? c.EndDate : ev.Date;

			public bool AllDay => ev is CalendarEvent c ? c.IsAllDay : true;

			public DateTimeOffset Start => new DateTimeOffset(ev.StartDate);

			/// <summary>
			/// A calendar event shows its own colour when it was given one, else its calendar's.
			/// </summary>
			public UIColor Color
			{
				get => (ev is CalendarEvent c ? c.Color ?? c.Calendar?.Color : (ev as BaseEvent)?.Color).ToUIColor();
				set
				{
					if (ev is CalendarEvent c)
						c.Color = value.CGColor.ToRGBA();
					else if (ev is BaseEvent b)
						b.Color = value.CGColor.ToRGBA();
				}
			}

			public string CategoryTag
			{
				set
				{
					if (ev is CalendarEvent c)
						c.CategoryTag = value;
					ev.Save();
				}
			}

			public string UniqueId => ev.Id;

			/// <summary>
			/// The stored EventKit event behind the entry, when there is one.
			/// </summary>
			public EKEvent native => SharedEventStore.Store.EventFromIdentifier(ev.Id);

			/// <summary>
			/// Where the event takes place: its location's coordinates (0 when it has none) and text.
			/// </summary>
			public double MapLatitude => ev.native?.StructuredLocation?.GeoLocation?.Coordinate.Latitude ?? 0;

			public double MapLongitude => ev.native?.StructuredLocation?.GeoLocation?.Coordinate.Longitude ?? 0;

			public string MapAddress => (ev as CalendarEvent)?.Location;

			/// <summary>
			/// A calendar event's own values (colour, completion, category), which EventKit does not
			/// hold, are kept in the preferences under its id; a task is saved in its list. The
			/// calendars are then told of the change.
			/// </summary>
			public void Save()
			{
				if (ev is TaskEvent task)
					Utils.ContainerResolver.Resolve<ITaskEventRepository>().Save(task);
				else if (ev is CalendarEvent c)
					Preferences.Set("Event " + c.Id, JsonConvert.SerializeObject(new { c.Color, c.IsCompleted, c.CategoryTag, c.Attachments }));
				MessagingCenter.Send<object>(ev, Messages.CalendarChanged);
			}

			public bool isAllDay => ev.AllDay;

			/// <summary>
			/// The app's own record of the event, with its attachments.
			/// </summary>
			public CalendarEvent getLordeZoCalendar() => (CalendarEvent)ev;

			/// <summary>
			/// Opens the event's notes in the event editor.
			/// </summary>
			public void ShowNote(UIViewController controller)
			{
				((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).EditEventNotes(ev);
			}

			/// <summary>
			/// Tells the calendars that the event changed.
			/// </summary>
			public void UpdateNotifications(bool allDay)
			{
				MessagingCenter.Send<object>(ev, Messages.CalendarChanged);
			}

			/// <summary>
			/// Moves the event in its calendar to start at the time, keeping its length.
			/// </summary>
			public void MoveTo(DateTime start)
			{
				((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).EditEvent(ev.Id, ev.StartDate, start, start + (ev.EndDate - ev.StartDate));
			}

			public void Delay(int minutes)
			{
				ev.MoveTo(ev.StartDate.AddMinutes(minutes));
			}

			/// <summary>
			/// The event takes the named colour (a Xamarin.Forms colour name).
			/// </summary>
			public void SetCompletionColor(string color)
			{
				ev.Color = ((Xamarin.Forms.Color)new ColorTypeConverter().ConvertFromInvariantString(color)).ToUIColor();
				ev.Save();
			}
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

			/// <summary>
			/// Reads back the values Save kept for the event.
			/// </summary>
			public void LoadAppValues()
			{
				JsonConvert.PopulateObject(Preferences.Get("Event " + ev.Id, "{}"), ev);
			}

			/// <summary>
			/// Calendars the app keeps apart from EventKit; this tree keeps every calendar in EventKit.
			/// </summary>
			public bool IsPrivateCalendar() => false;

			/// <summary>
			/// A repeating event asks before it is removed.
			/// </summary>
			public bool ShowSpan => ev.native?.HasRecurrenceRules == true;

			/// <summary>
			/// The attendees of an event the user was invited to; null when it has none.
			/// </summary>
			public EKParticipant[] Invitation => ev.native?.Attendees;

			/// <summary>
			/// EventKit keeps no spam state, so the spam button goes with the actions.
			/// </summary>
			public void MarkAsSpam(Action addAsAction, Action addAsOption)
			{
				addAsAction();
			}

			/// <summary>
			/// Removes the occurrence on the date from its calendar, through the calendar helper.
			/// </summary>
			public void Remove(DateTime date, Standard.Domain.Calendar calendar)
			{
				((CalendarHelper)Utils.ContainerResolver.Resolve<ICalendarHelper>()).DeleteEvent(ev.Id, date);
			}

			public void DeleteAsSpam(DateTime date, Standard.Domain.Calendar calendar)
			{
				ev.Remove(date, calendar);
			}
		}

		extension(TaskEvent task)
		{
			public void Delete()
			{
				Utils.ContainerResolver.Resolve<ITaskEventRepository>().Delete(task);
			}
		}

		extension(CategoryTag tag)
		{
			public string Key => tag.ToString();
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
