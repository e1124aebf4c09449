using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calendar;
using Calendar.Repositories;
using Contacts;
using EventKit;
using EventKitUI;
using Foundation;
using LordeZo;
using UIKit;
using Utils;

namespace Calendar.Pages
{
	/// <summary>
	/// The event editor the calendar opens: the host's own editor over the shared store, holding the
	/// event being edited; SettingsComplete follows a save.
	/// </summary>
	public interface IEditEventPage
	{
		string Title { get; set; }

		EditEventView View { get; }

		event EventHandler SettingsComplete;

		Task Init (IPageHelper pageHelper, string title, bool isNew);

		void PopulateFromEvent (IEvent ev);

		void PopulateFromEvent (IEvent ev, DateTime start, DateTime end);

		void SetupXF (string title, DateTime start, DateTime end, int notesLength, bool allDay, string url, string notes);

		void SetTimeZone (TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone);

		void Initialise ();

		bool UpdateStartDate { get; }

		DateTime CalendarStartDate { get; }

		bool UpdateEndDate { get; }

		DateTime CalendarEndDate { get; }

		void IsMemoTable (IEvent ev);
	}

	/// <summary>
	/// How the editor shows: the view it shows over and whether the times are all day.
	/// </summary>
	public class EditEventView : UIView
	{
		public UIView ParentView { get; set; }

		public bool IsAllDay { get; set; }
	}

	public class EditEventPage : EKEventEditViewController, IEditEventPage
	{
		/// <summary>
		/// The switches of the editor.
		/// </summary>
		public enum BooleanProperty
		{
			IsAllDay
		}

		DateTime _start, _end;

		/// <summary>
		/// A new event in the default calendar, in the device's time zone; a save stores it.
		/// </summary>
		public EditEventPage ()
		{
			EventStore = SharedEventStore.Store;
			Event = EKEvent.FromStore (EventStore);
			Event.Calendar = EventStore.DefaultCalendarForNewEvents;
			Event.TimeZone = NSTimeZone.DefaultTimeZone;
			EditViewDelegate = new MyEventEditViewDelegate (this);
		}

		public new EditEventView View { get; } = new EditEventView ();

		public event EventHandler SettingsComplete;

		internal void Saved () => SettingsComplete?.Invoke (this, EventArgs.Empty);

		public Task Init (IPageHelper pageHelper, string title, bool isNew)
		{
			Title = title.Translate ();
			return Task.CompletedTask;
		}

		/// <summary>
		/// Edits the stored event itself.
		/// </summary>
		public void PopulateFromEvent (IEvent ev)
		{
			Event = ev.native();
			SetTimes ((DateTime) Event.StartDate, (DateTime) Event.EndDate);
		}

		/// <summary>
		/// Takes the entry's title and all-day flag, at the given times.
		/// </summary>
		public void PopulateFromEvent (IEvent ev, DateTime start, DateTime end)
		{
			Event.Title = ev.Title;
			Event.AllDay = ev.AllDay();
			SetTimes (start, end);
		}

		public void SetupXF (string title, DateTime start, DateTime end, int notesLength, bool allDay, string url, string notes)
		{
			Event.Title = title;
			Event.AllDay = allDay;
			Event.Url = url == "" ? null : new NSUrl (url);
			Event.Notes = notes?.Length > notesLength ? notes.Substring (0, notesLength) : notes;
			SetTimes (start, end);
		}

		public void SetTimeZone (TimeZoneInfo startTimeZone, TimeZoneInfo endTimeZone)
		{
			Event.TimeZone = startTimeZone == null ? NSTimeZone.DefaultTimeZone : NSTimeZone.FromName (startTimeZone.Id);
		}

		/// <summary>
		/// Shows the times as the event has them.
		/// </summary>
		public void Initialise ()
		{
			View.IsAllDay = Event.AllDay;
		}

		public bool UpdateStartDate => CalendarStartDate != _start;

		public DateTime CalendarStartDate => (DateTime) Event.StartDate;

		public bool UpdateEndDate => CalendarEndDate != _end;

		public DateTime CalendarEndDate => (DateTime) Event.EndDate;

		/// <summary>
		/// Edits the entry's notes under its title.
		/// </summary>
		public void IsMemoTable (IEvent ev)
		{
			Title = ev.Title;
		}

		protected void SetTimes (DateTime start, DateTime end)
		{
			_start = start;
			_end = end;
			Event.StartDate = (NSDate) start;
			Event.EndDate = (NSDate) end;
		}
	}

	/// <summary>
	/// The editor for a new event on the given day, an hour from its time.
	/// </summary>
	public class AddEvent : EditEventPage
	{
		public AddEvent (DateTime date)
		{
			SetTimes (date, date.AddHours (1));
		}

		/// <summary>
		/// The values a new event is made with.
		/// </summary>
		public class ViewModel
		{
			public string Location { get; set; }
			public string Title { get; set; }
			public DateTime Start { get; set; }
			public DateTime End { get; set; }
			public bool IsAllDay { get; set; }
			public TimeZoneInfo StartTimeZone { get; set; }
			public TimeZoneInfo EndTimeZone { get; set; }
			public RGBA Color { get; set; }
			public List<ContactModel> Invitees { get; set; }
			public List<AlertModel> Alerts { get; set; }
			public List<RepeatRuleModel> RepeatRules { get; set; }
			public string Url { get; set; }
			public string Notes { get; set; }
		}
	}

	/// <summary>
	/// The first step of adding an event with given values to a calendar.
	/// </summary>
	public class BeginAddEvent : AddEvent
	{
		public BeginAddEvent (CalendarModel calendar, ViewModel values, bool isNew) : base (values.Start)
		{
			Event.Calendar = EventStore.GetCalendar (calendar.IdString) ?? Event.Calendar;
			SetupXF (values.Title, values.Start, values.End, int.MaxValue, values.IsAllDay, values.Url ?? "", values.Notes);
		}
	}
}

namespace Calendar.Pages
{
	/// <summary>
	/// The event editor the container gives, filled from a new event's values; it saves when the
	/// step before it completes.
	/// </summary>
	public class NativeEditEventPage : Calendar.Pages.EditEventPage
	{
		public event EventHandler<BooleanProperty> BooleanChanged;

		public void SetCalendar (Calendar.CalendarModel calendar)
		{
			Event.Calendar = EventStore.GetCalendar (calendar.IdString) ?? Event.Calendar;
		}

		public void PopulateFromViewModel (Calendar.Pages.AddEvent.ViewModel values)
		{
			SetupXF (values.Title, values.Start, values.End, int.MaxValue, values.IsAllDay, values.Url ?? "", values.Notes);
			Event.Location = values.Location;
			BooleanChanged?.Invoke (this, BooleanProperty.IsAllDay);
		}

		public new void SettingsComplete (object sender, EventArgs e)
		{
			EventStore.SaveEvent (Event, EKSpan.ThisEvent, true, out _);
		}
	}
}

namespace NativeAppCodePages
{
	/// <summary>
	/// The host's event viewer showing the entry's stored event.
	/// </summary>
	public class EventView : EventKitUI.EKEventViewController
	{
		public EventView (Calendar.IEvent ev)
		{
			Event = ev.native();
		}
	}
}
