using System;
using System.Collections.Generic;
using System.Linq;
using LordeZo;
using Calendar.Model;
using Calendar.Native;
using Calendar.Standard.Domain;
using Calendar.Standard.Helper;
using Calendar.Standard.Repositories;
using CoreGraphics;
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

		/// <summary>
		/// The events of one day: all-day and inactive ones in the list, timed ones by half day.
		/// </summary>
		public class DayEvents : List<IEvent>
		{
			public List<IEvent> Am { get; } = new List<IEvent>();

			public List<IEvent> Pm { get; } = new List<IEvent>();
		}

		internal Dictionary<DateTime, DayEvents> days = new Dictionary<DateTime, DayEvents>();
		// Each date of the row with the colour it was given (null when none).
		internal Dictionary<DateTime, RGBA> dates = new Dictionary<DateTime, RGBA>();
		internal Dictionary<DateTime, RGBA> colors = new Dictionary<DateTime, RGBA>();
		internal Dictionary<DateTime, string> dateImages = new Dictionary<DateTime, string>();
		internal bool monthBarColorSet;
		internal DateTime today;
		internal string bg = string.Empty;
		internal UIImage forkInHandDayColorImage = UIImage.FromBundle("ForkInHandDayColor");
		internal UIImage forkInHandArrowImage = UIImage.FromBundle("ForkInHandArrow");
		protected UIView NumbersLayer = new UIView { Hidden = true };
		protected UIView background = new UIView { Hidden = true };

		/// <summary>
		/// Widths of the year's columns, keyed by month 1 to 12.
		/// </summary>
		public Dictionary<int, float> ColWidths { get; set; }

		/// <summary>
		/// The dates of the row, From to To.
		/// </summary>
		public DateTime[] DateSet { get; private set; } = new DateTime[0];

		/// <summary>
		/// Width left over right of the last column.
		/// </summary>
		public float FillerWidth { get; set; }

		public int ColumnCount { get; set; }

		public bool ShowDayNames { get; set; }

		public RowType RowType { get; set; }

		public string EventRequestIdentifier { get; set; }

		public UIColor BackColor { get => BackgroundColor; set => BackgroundColor = value; }

		public float DayNamesHeight => ShowDayNames ? (float) Settings.YearViewDayFont.LineHeight : 0;

		public float RowHeight => (float) Frame.Height;

		/// <summary>
		/// Width of a date's column: the row lays its dates side by side across its width.
		/// </summary>
		public nfloat DayWidth => Bounds.Width / DateSet.Length;

		public EventCalendarRow()
		{
			AddSubview(background);
			AddSubview(NumbersLayer);
		}

		/// <summary>
		/// The entries the row draws, as it was last handed them.
		/// </summary>
		internal List<IEvent> Events => _events;

		public DateTime From { get; private set; }

		public DateTime To { get; private set; }
		
		public Action EventsUpdated { set => eventsUpdated = value; }

		public void SetFromTo(DateTime from, DateTime to)
		{
			From = from;
			To = to;
			ConvertToDate(from);
		}

		/// <summary>
		/// Fills the row's dates from the given day to To, each with an empty day of events, and the
		/// background colours and images kept for them.
		/// </summary>
		private void ConvertToDate(DateTime from)
		{
			DateSet = Enumerable.Range(0, (To.Date - from.Date).Days + 1).Select(i => from.Date.AddDays(i)).ToArray();
			days = DateSet.ToDictionary(d => d, d => new DayEvents());
			colors = DateSet.Where(d => System.IO.File.Exists(Day.Common.ColorPath(d)))
				.ToDictionary(d => d, d => Xamarin.Forms.Color.FromHex(System.IO.File.ReadAllText(Day.Common.ColorPath(d))).ToRGBA());
			dateImages = DateSet.Where(d => System.IO.File.Exists(Day.CustomizationViewModel.BackgroundImagePath(d)))
				.ToDictionary(d => d, Day.CustomizationViewModel.BackgroundImagePath);
			dates = DateSet.ToDictionary(d => d, d => colors.TryGetValue(d, out var c) ? c : null);
		}

		/// <summary>
		/// Turns the column widths into left edges as parts of the frame width, keyed by column
		/// index from 0; what is left past the last column is the filler. Redraw lays the row out
		/// again at once.
		/// </summary>
		public void SetColumnWidths(bool redraw)
		{
			var widths = new Dictionary<int, float>();
			float left = 0;
			foreach (var pair in ColWidths)
			{
				widths[pair.Key - 1] = left / (float) Frame.Width;
				left += pair.Value;
			}
			FillerWidth = (float) Frame.Width - left;
			SetColumns(widths);
			if (redraw)
				ActualLayoutSubviews();
		}

		/// <summary>
		/// The colour as #RRGGBB text.
		/// </summary>
		internal string GetTypeColor(KeyValuePair<DateTime, RGBA> pair)
		{
			return $"#{pair.Value.R:X2}{pair.Value.G:X2}{pair.Value.B:X2}";
		}

		/// <summary>
		/// The row is framed by its year body, so layout only fits the layers to it.
		/// </summary>
		public override void LayoutSubviews()
		{
			ActualLayoutSubviews();
		}

		/// <summary>
		/// Lays the background and numbers layers over the whole row and sorts the events again.
		/// </summary>
		private void ActualLayoutSubviews()
		{
			background.Frame   = Bounds;
			NumbersLayer.Frame = Bounds;
			SetupEvents();
		}

		/// <summary>
		/// A date's column is its place in DateSet.
		/// </summary>
		protected override int Column(DateTime date)
		{
			return (new DateTimeOffset(date).LocalDateTime.Date - From.Date).Days;
		}

		/// <summary>
		/// Every entry is filed under its start date (SetEvents), so it takes lines in that date's
		/// column only.
		/// </summary>
		protected override bool InLines(IEvent ev)
		{
			return true;
		}

		/// <summary>
		/// An entry lies in its date's column below the day names, its lines a share of the row's
		/// height by the lines the day's entries take: the day's list first, then its morning and
		/// its afternoon, as SetEvents files them.
		/// </summary>
		protected override CGRect EventRect(int column, CalendarRowEventModel slot, int lines, nfloat width)
		{
			var line = (Bounds.Height - DayNamesHeight) / lines;
			return new CGRect(DayWidth * column + 1, DayNamesHeight + slot.Line * line, DayWidth - 2, slot.Lines * line);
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
			ConvertToDate(From);
			foreach (IEvent @event in events)
			{
				// Entries of other kinds that a painter draws (reminder lists) have no time of day: they
				// go in the day list. The rest (the reminders a list holds and draws) are left out.
				if (!(@event is CalendarEvent calendarEvent))
				{
					if (PainterContainer.Get(@event.GetType()) != null)
						days[@event.Start().LocalDateTime.Date].Add(@event);
					continue;
				}
				// All-day events and inactive non-birthday events go in the day list; the rest are
				// split by hour.
				if (!calendarEvent.IsActive() && !(calendarEvent is BirthdayEvent) || calendarEvent.AllDay())
				{
					// The day must already be a key in days, or the indexer throws.
					days[@event.Start().LocalDateTime.Date].Add(@event);
				}
				else
				{
					var hour = calendarEvent.Start().LocalDateTime.Hour;
					// Hours 0 to 11 count as morning, 12 to 23 as afternoon.
					if (hour >= 0 && hour < 12)
						days[@event.Start().LocalDateTime.Date].Am.Add(@event);
					else
						days[@event.Start().LocalDateTime.Date].Pm.Add(@event);
				}
			}
			// The row draws what it was handed last, in the order its days file it.
			_events = days.Values.SelectMany(d => d.Concat(d.Am).Concat(d.Pm)).ToList();
			AddingEvents();
		}


		/// <summary>
		/// Shows the row, when it has events, with its numbers and background layers, and redraws
		/// them once events are in.
		/// </summary>
		private void AddingEvents()
		{
			Hidden                  = _events.Count == 0;
			BackColor               = UIColor.Clear;
			NumbersLayer.Hidden     = false;
			background.Hidden       = false;
			UIView.PerformWithoutAnimation(SetNeedsDisplay);
			ActualLayoutSubviews();
			background.SetNeedsDisplay();
			NumbersLayer.SetNeedsDisplay();
		}
	}

	/// <summary>
	/// Kind of a calendar row.
	/// </summary>
	public enum RowType
	{
		DayOfMonth
	}

	public static class EventCalendarRowExtensions
	{
		/// <summary>
		/// Gives the row the source row's events and the model, e.g. for a print copy.
		/// </summary>
		public static void EventCalendarRow(this EventCalendarRow row, EventCalendarRow source, CalendarRowModel model)
		{
			row.Model = model;
			row.SetEvents(row.From, row.To, source.Events, true);
		}
	}
}
