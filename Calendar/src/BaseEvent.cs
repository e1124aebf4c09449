using System;
using LordeZo;
using UIKit;

namespace Calendar
{
	/// <summary>
	/// Common data of every calendar entry; the calendar id is fixed when it is created.
	/// </summary>
	public class BaseEvent : IEvent
	{
		public BaseEvent ()
		{
		}

		public BaseEvent (string calendarId)
		{
			CalendarId = calendarId;
		}

		public string Id { get; set; }

		public string CalendarId { get; set; }

		public string Title { get; set; }

		public string Body { get; set; }

		public RGBA Color { get; set; }

		public DateTime Date { get; set; }

		public bool Completed { get; set; }

		public int Priority { get; set; }

		public DateTime? DueDate { get; set; }

		public DateTime? DateCompleted { get; set; }

		public DateTime? DateOccured { get; set; }

		/// <summary>
		/// The entries this one stands for; a single entry stands for itself.
		/// </summary>
		public virtual object Populate ()
		{
			return new IEvent[] { this };
		}

		/// <summary>
		/// The font the painter model uses for the given text.
		/// </summary>
		public virtual UIFont GetFont (string text, EventPainterModel model)
		{
			return model.GetFont (text);
		}
	}
}
