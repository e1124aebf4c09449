using System.Linq;
using Calendar.Standard.Domain;
using NativeLibrary.iOS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UIKit;
using Utils;
using Utils.iOS;
using Utils.XF;
using EventKit;

namespace Calendar
{
	/// <summary>
	/// Fluent builder for EKEvent, used to add attachments.
	/// Each method queues a step on the event and returns the builder so calls can be chained.
	/// </summary>
	public partial class EKEventBuilder : BaseBuilder<EKEventBuilder, EKEvent>
	{
		readonly IEvent _event;

		/// <summary>
		/// Builds on the stored EventKit event behind the entry.
		/// </summary>
		public EKEventBuilder (IEvent ev) : base (false)
		{
			_event = ev;
			Target = ev.native();
		}

		/// <summary>
		/// The file is listed among the event's attachments, under its name, and kept with the event.
		/// </summary>
		public EKEventBuilder AddAttachment (FileData file)
		{
			var ev = (CalendarEvent) _event;
			ev.Attachments.Add (new JObject { [MainViewModel.EVENT_TITLE] = file.Name, ["name"] = file.Name, ["url"] = file.Url.AbsoluteUri }.ToString ());
			_event.Save ();
			return this;
		}

		public EKEventBuilder NotReminder ()
		{
			return Then (ev => ev.SetReminder (false));
		}

		public EKEventBuilder MarkUnsynched ()
		{
			return Then (ev => ev.MarkUnsynched ());
		}

		public EKEventBuilder RemoveReminder ()
		{
			return Then (ev => { if (ev.HasAlarms) ev.Alarms = null; });
		}

		public EKEventBuilder Title (string title)
		{
			return Then (ev => ev.Title = title);
		}

		public EKEventBuilder Notes (string notes)
		{
			// Notes are only set when there is text, leaving existing notes otherwise.
			return Thenif (notes.Any (), ev => ev.Notes = notes);
		}

		public EKEventBuilder Start (System.DateTime date)
		{
			return Then (ev => ev.StartDate = (Foundation.NSDate) date);
		}

		public EKEventBuilder End (System.DateTime date)
		{
			return Then (ev => ev.EndDate = (Foundation.NSDate) date);
		}

		public EKEventBuilder Location (string loc)
		{
			// A location without a value is stored as null.
			return Then (ev => ev.Location = !string.IsNullOrEmpty (loc) ? loc : null);
		}

		public EKEventBuilder Url (string url)
		{
			return this;
		}

		public EKEventBuilder URL (string url)
		{
			return Url (!string.IsNullOrWhiteSpace (url) ? "http://" + url : url);
		}

		public EKEventBuilder Warn (int minutes)
		{
			// Only -1 turns the reminder on; other values add no step.
			return Thenif (minutes == -1, ev => ev.SetReminder ());
		}

		public EKEventBuilder AllDay ()
		{
			return Then (ev => ev.AllDay = true);
		}

		public EKEventBuilder Save ()
		{
			return Thenif (is_save, ev => ev.Save ());
		}
	}
}
