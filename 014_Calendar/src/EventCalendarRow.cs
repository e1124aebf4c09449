using System;
using System.Collections.Generic;
using LordeZo;
using Calendar.Native;
using Calendar.Standard.Domain;
using Calendar.Standard.Helper;
using Calendar.Standard.Repositories;
using Foundation;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Row for one month that receives events for its From-To span and draws them.
	/// </summary>
	public class EventCalendarRow : CalendarRow, IEventRequestSubscriber
	{
		private Action eventsUpdated;

		public DateTime From { get; private set; }

		public DateTime To { get; private set; }
		
		public Action EventsUpdated { set => eventsUpdated = value; }

		public void SetFromTo(DateTime from, DateTime to)
		{
			From = from;
			To = to;
			ConvertToDate(from);
		}

		public void Unsubscribe()
		{
			EventHolderService.Instance.UnsubscribeEvent(this);
		}

		public void SetEvents(DateTime from, DateTime to, List<IEvent> events, bool force = false)
		{
			// Results for another range are dropped unless forced, so late answers for an old span
			// are ignored.
			if (!(From == from && To == to) && !force)
				return;
			foreach (IEvent @event in events)
			{
				if (!(@event is CalendarEvent calendarEvent))
					continue;
				// All-day events and inactive non-birthday events go in the day list; the rest are
				// split by hour.
				if (!calendarEvent.IsActive && !(calendarEvent is BirthdayEvent) || calendarEvent.AllDay)
				{
					// The day must already be a key in days, or the indexer throws.
					days[@event.Start.LocalDateTime.Date].Add(@event);
				}
				else
				{
					var hour = calendarEvent.Start.LocalDateTime.Hour;
					// Hours 0 to 11 count as morning, 12 to 23 as afternoon.
					if (hour >= 0 && hour < 12)
						days[@event.Start.LocalDateTime.Date].Am.Add(@event);
					else
						days[@event.Start.LocalDateTime.Date].Pm.Add(@event);
				}
			}
			AddingEvents();
		}


		/// <summary>
		/// Shows the numbers and background layers and redraws them once events are in.
		/// </summary>
		private void AddingEvents()
		{
			BackColor               = UIColor.Clear;
			NumbersLayer.Hidden     = false;
			background.Hidden       = false;
			UIView.PerformWithoutAnimation(SetNeedsDisplay);
			ActualLayoutSubviews();
			background.SetNeedsDisplay();
			NumbersLayer.SetNeedsDisplay();
		}
	}
}
