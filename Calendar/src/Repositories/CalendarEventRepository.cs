/*
 * Reads and writes EventKit events through the shared event store. GetByDateRange fetches the
 * range's events off the calling thread, splits them into groups and maps each group to
 * CalendarEvent models in its own task. It then joins the results and drops any event whose Id
 * contains an excluded string. Remove and Duplicate write to the store and log failures, while
 * Started, Finished, TimingStarted and TimingFinished bracket the work for timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LordeZo;
using AutoMapper;
using Calendar.Native;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using CoreGraphics;
using EventKit;
using Foundation;
using UIKit;
using Utils;
using Log = Utils.Log;
using System.Collections.Concurrent;

namespace Calendar.Repositories
{
	/// <summary>
	/// Carries one event's id, time zone, start and end through write-only setters, plus the time
	/// it was queued.
	/// </summary>
	internal class EventOverride
	{
		private string     eventId;
		private NSTimeZone timeZone;
		private NSDate     start;
		private NSDate end;
		
		public DateTime QueueTime { get; set; }
		
		public string Id { set => eventId = value; }

		public NSTimeZone TimeZone { set => timeZone = value; }

		public NSDate Start { set => start = value; }

		public NSDate End { set => end = value; }
	}

	public partial class CalendarEventRepository : ICalendarEventRepository, INativeCalendarEventRepository
	{
		private IMapper        _mapper;
		private ILog _log;

		public CalendarEventRepository(IMapper mapper, ILog log)
		{
			_mapper = mapper;
			this._log = log;
		}

		public async Task<List<CalendarEvent>> GetByDateRange(DateTime from, DateTime to, List<string> excludeList = null)
		{
			// requestId is only passed on to the workers.
			var requestId = Guid.NewGuid();
			Started($"CalendarEventRepository.GetByDateRange:{from}-{to}");
			var start        = (NSDate) from;
			var end          = (NSDate) to;
			var predicate    = SharedEventStore.Store.PredicateForEvents(start, end, null);
			var events       = await Task.Factory.StartNew(() => SharedEventStore.Store.EventsMatching(predicate));
			// Events with equal hash codes share a group, and each group becomes one mapping task,
			// so the logged count is the number of groups.
			var eventGroups  = events.GroupBy(x => (int) (uint) x.GetHashCode());
			var tasks        = eventGroups.Select((evs, index) => Task.Factory.StartNew(() =>
				GetByDateRangeParallel(from, to, predicate, start, end, requestId, evs, index))).ToArray();
			this._log.I($"CalendarEventRepository.GetByDateRange.LoadedEvents:{tasks.Count()}");
			var calendarEventsWrapper = await Task.WhenAll(tasks);
			var calendarEvents = calendarEventsWrapper.SelectMany(x => x).ToList();
			this._log.I($"CalendarEventRepository.GetByDateRange.CalendarEvents:{calendarEventsWrapper.Length}");
			var toReturn = calendarEvents.Where(x =>
			{
				if (excludeList == null)
					return true;
				// Id matching is by substring: excluding "abc" drops an event whose Id is "xabcx",
				// and a null list keeps every event.
				return !excludeList.Any(e => x.Id.Contains(e));
			});

			this._log.I($"CalendarEventRepository.GetByDateRange.ToReturn:{toReturn.Count()}");
			Finished($"CalendarEventRepository.GetByDateRange:{from}-{to}");

			return toReturn.ToList();
		}

		private List<CalendarEvent> GetByDateRangeParallel(DateTime from, DateTime to, NSPredicate predicate, NSDate start, NSDate end,
            Guid requestId, IGrouping<int, EKEvent> evs, int index)
		{
			List<CalendarEvent> ret = new List<CalendarEvent>();
			var id = Guid.NewGuid();
			// When TimingStarted returns true, the group is skipped and yields an empty list.
			if (TimingStarted($"CalendarEventRepository.GetByDateRangeParallel[{index}]:{id}"))
				return ret;

			foreach (var ev in evs)
			{
				try
				{
					// The destination type is that of the first type map whose source is exactly
					// the event's runtime type. With no such map, First throws and the general
					// catch logs it, skipping that event.
					var calendarEvent = (CalendarEvent) _mapper.Map(ev, ev.GetType(), _mapper.ConfigurationProvider.GetAllTypeMaps()
							.First(x => x.SourceType == ev.GetType()).DestinationType);

					if (calendarEvent == null)
						continue;

					ret.Add(calendarEvent);
				}
				catch (NullReferenceException e)
				{
					// A failed mapping is logged and the loop moves on, so one bad event costs
					// only itself.
					this._log.W(e.Message);
				}
				catch (Exception e)
				{
					this._log.E($"{e.Message}: {e.StackTrace})");
				}
			}

			TimingFinished($"CalendarEventRepository.GetByDateRangeParallel[{index}]:{id}");

			return ret;
		}

		public EKEvent GetById(string id)
		{
			return SharedEventStore.Store.EventFromIdentifier(id);
		}

		public void Remove(EKEvent ev)
		{
			// Removal covers only this occurrence (EKSpan.ThisEvent) and commits at once.
			if (!SharedEventStore.Store.RemoveEvent(ev, EKSpan.ThisEvent, true, out var error))
				_log.E(error?.LocalizedDescription);
		}

		/// <summary>
		/// The repository the container serves.
		/// </summary>
		public static CalendarEventRepository Default()
		{
			return (CalendarEventRepository) ContainerResolver.Resolve<INativeCalendarEventRepository>();
		}

		/// <summary>
		/// Saves a copy of the event in its calendar and returns it.
		/// </summary>
		public CalendarEvent Duplicate(CalendarEvent ev)
		{
			var native = ev.native();
			var copy = EKEvent.FromStore(SharedEventStore.Store);
			copy.Calendar = native.Calendar;
			copy.Title = native.Title;
			copy.Location = native.Location;
			copy.Notes = native.Notes;
			copy.TimeZone = native.TimeZone;
			copy.AllDay = native.AllDay;
			copy.StartDate = native.StartDate;
			copy.EndDate = native.EndDate;
			// A failed save is only logged, and the model of the unsaved copy is still returned.
			if (!SharedEventStore.Store.SaveEvent(copy, EKSpan.ThisEvent, true, out var error))
				_log.E(error?.LocalizedDescription);
			return copy.ToModel(false);
		}

		public async Task<List<CalendarEventAttachment>> GetAttachments(string id)
		{
			return new List<CalendarEventAttachment>();
		}
	}
}
