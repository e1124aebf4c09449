using System;
using System.Collections.Generic;
using System.Linq;
using Calendar;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Calendar.Standard.XF.Setup;
using Utils.Standard.Container;
using Xamarin.Forms;

namespace LordeZo
{
	/// <summary>
	/// Hands loaded events to the objects that want them; one instance for the app. A subscriber
	/// gets the events that start in its range, from the calendars and the calendar helper's
	/// fetchers, when it subscribes and again whenever the calendars change.
	/// </summary>
	public class EventHolderService
	{
		public static EventHolderService Instance { get; } = new EventHolderService();

		readonly List<IEventRequestSubscriber> _subscribers = new List<IEventRequestSubscriber>();

		/// <summary>
		/// Several change messages in a row reload once.
		/// </summary>
		readonly Utils.ConflationService<object> _changes;

		EventHolderService()
		{
			_changes = new Utils.ConflationService<object>(Reload);
			MessagingCenter.Subscribe<object>(this, Messages.CalendarChanged, _ => _changes.Invoked(null));
		}

		public void SubscribeEvent(IEventRequestSubscriber subscriber)
		{
			if (!_subscribers.Contains(subscriber))
				_subscribers.Add(subscriber);
			Load(subscriber.From, subscriber.To, new[] { subscriber });
		}

		/// <summary>
		/// The subscriber gets no more events.
		/// </summary>
		public void UnsubscribeEvent(object subscriber)
		{
			_subscribers.Remove(subscriber as IEventRequestSubscriber);
		}

		/// <summary>
		/// Each range is read once for all its subscribers.
		/// </summary>
		void Reload()
		{
			foreach (var range in _subscribers.GroupBy(s => (s.From, s.To)).ToList())
				Load(range.Key.From, range.Key.To, range.ToList());
		}

		/// <summary>
		/// The answer is handed over on the main thread, with the range it was asked for; a range
		/// holding today gives the app badge today's counts.
		/// </summary>
		void Load(DateTime from, DateTime to, IEnumerable<IEventRequestSubscriber> subscribers)
		{
			((CalendarHelper)DI.Resolve<ICalendarHelper>()).FetchEvents(from, to.AddDays(1), async fetched =>
			{
				var events = (await DI.Resolve<ICalendarEventRepository>().GetByDateRange(from, to.AddDays(1)))
					.Concat(fetched)
					.Where(e => e.Start().LocalDateTime.Date >= from && e.Start().LocalDateTime.Date <= to)
					.ToList();
				Device.BeginInvokeOnMainThread(() =>
				{
					foreach (var subscriber in subscribers)
						subscriber.SetEvents(from, to, events);
					if (from <= DateTime.Today && DateTime.Today <= to)
						CountToday(events);
				});
			});
		}

		/// <summary>
		/// Today's events (contact dates left out): all, those not started and those running; every
		/// open reminder overdue (where reminders may be read), and those due later today.
		/// </summary>
		static void CountToday(List<IEvent> events)
		{
			var settings = Calendar.Standard.InternalCalendarSettings.Instance;
			var now = DateTime.Now;
			var today = events.OfType<CalendarEvent>().Where(e => e.CalendarEventType != CalendarEventType.Contact && e.StartDate.Date == now.Date).ToList();
			settings.Inactive = today.Count;
			settings.NotStartedEvents = today.Where(e => e.StartDate > now).ToList<IEvent>();
			settings.ActiveEvents = today.Where(e => e.StartDate <= now && now < e.EndDate).ToList<IEvent>();
			var reminders = events.OfType<Reminders.PCL.ReminderEvent>().Where(r => !r.Completed).ToList();
			settings.OverdueReminder = DI.Resolve<Reminders.PCL.IReminderRequestManager>().Authorized()
				? DI.Resolve<Reminders.PCL.IReminderRepository>().FetchUncompleted().Count(r => r.Overdue) : 0;
			settings.RemindersToday = reminders.Count(r => r.DueToday && !r.Overdue);
		}
	}
}
