/*
 * Registers the AutoMapper maps between EventKit types and the app's calendar and task domain
 * types: EKCalendar to Calendar, EKEvent to CalendarEvent, EventAttachment to
 * CalendarEventAttachment, and EKReminder to TaskEvent and back. Members marked Ignore are not set
 * by a map. Members that need conversion go through extension methods, such as CGColor to a color
 * and date components to Unix time. Lists of alarms and repeat rules are mapped through the
 * resolution context's mapper, so the configuration also needs maps for those element types. Run
 * must be given the configuration before a mapper is built from it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using AddressBook;
using LordeZo;
using AutoMapper;
using AutoMapper.Configuration;
using Calendar;
using Calendar.Standard;
using Calendar.Standard.Domain;
using Contacts.Standard;
using EventKit;
using Extensions;
using Foundation;
using Reminders.Standard;
using static Calendar.Standard.Domain.Constants;
using static Calendar.Standard.Domain.Utils;
using static Extensions.CalendarEventAlarmExtensions;
using static Extensions.CalendarEventRepeatRuleExtensions;
using static Extensions.EKCalendarExtensions;
using static Extensions.NSDateExtensions;
using static Extensions.TaskEventExtensions;

#endregion

namespace allano.iOS.Common {
	public static class PlatformMappings {
		#region Public Methods

		/// <summary>
		/// Each CreateMap registers one direction only, and TaskEvent with EKReminder is the only
		/// pair mapped both ways. In the EKReminder read map, IsAllDay is true when the reminder
		/// has no due time, and CompletionDate is converted in the reminder's own time zone.
		/// ExtraData keeps the EKReminder itself, just as it keeps the EKCalendar for calendars.
		/// </summary>
		public static void Run( MapperConfigurationExpression cfg ) {
			// IdString takes the EventKit calendar identifier, and ExtraData holds the source
			// EKCalendar object, so later code can reach the native calendar.
			cfg.CreateMap<EKCalendar, Calendar.Standard.Domain.Calendar>()
			   .ForMember( m => m.IdString, m => m.MapFrom( s => s.CalendarIdentifier ) )
			   .ForMember( m => m.Title, m => m.MapFrom( s => s.Title ) )
			   .ForMember( m => m.Type, m => m.MapFrom( s => s.Type.ToCalendarType() ) )
			   .ForMember( m => m.IsSystemList, m => m.MapFrom( s => s.IsSystem() ) )
			   .ForMember( m => m.IsRemoteList, m => m.MapFrom( s => s.IsRemote() ) )
			   .ForMember( m => m.IsLocalList, m => m.MapFrom( s => s.IsLocal() ) )
			   .ForMember( m => m.Account, m => m.MapFrom( s => s.Source ) )
			   .ForMember( m => m.ExtraData, m => m.MapFrom( s => s ) )
			   .ForMember( m => m.Color, m => m.MapFrom( s => s.CGColor.ToColor() ) );

			// Two identifiers are kept: IdString from CalendarItemIdentifier and Id from
			// EventIdentifier. The ignored members are not filled from EventKit by this map.
			cfg.CreateMap<EKEvent, CalendarEvent>()
			   .ForMember( m => m.CalendarEventType, m => m.Ignore() )
			   .ForMember( m => m.HasReminder, m => m.Ignore() )
			   .ForMember( m => m.Reminders, m => m.Ignore() )
			   .ForMember( m => m.Repeats, m => m.Ignore() )
			   .ForMember( m => m.Color, m => m.Ignore() )
			   .ForMember( m => m.IsCompleted, m => m.Ignore() )
			   .ForMember( m => m.CategoryTag, m => m.Ignore() )
			   .ForMember( m => m.Attachments, m => m.Ignore() )
			   .ForMember( m => m.IdString, m => m.MapFrom( s => s.CalendarItemIdentifier ) )
			   .ForMember( m => m.Id, m => m.MapFrom( s => s.EventIdentifier ) )
			   .ForMember( m => m.IsAllDay, m => m.MapFrom( s => s.AllDay ) )
			   .ForMember( m => m.LastModifiedDate, m => m.MapFrom( s => ( DateTime? ) s.LastModifiedDate ) )
			   .AfterMap( ( source, dest ) => {
				   // When a Calendar was mapped onto the event, its IdString is set again from the
				   // source event's calendar identifier.
				   if ( dest.Calendar != null ) {
					   dest.Calendar.IdString = source.Calendar.CalendarIdentifier;
				   }

				   var calendar = NSCalendar.CurrentCalendar;
				   // Events are read in the device's zone, as the app shows and moves them; an
				   // event's own zone only tells where it was written.
				   calendar.TimeZone = NSTimeZone.DefaultTimeZone;
				   // AfterMap runs after the member maps, so these converted dates are the ones
				   // the result keeps. Both ends go through the same calendar and zone.
				   dest.StartDate = source.StartDate.ToDateTime( calendar );
				   dest.EndDate   = source.EndDate.ToDateTime( calendar );
				   // The app's own values of the event, kept when it was last saved.
				   dest.LoadAppValues();
			   } );

			// Id is always an empty string. DataBuffer becomes base64 text with no line breaks, so
			// three bytes become four characters.
			cfg.CreateMap<EventAttachment, CalendarEventAttachment>()
			   .ForMember( m => m.Id, m => m.MapFrom( s => string.Empty ) )
			   .ForMember( m => m.Url, m => m.MapFrom( s => s.Url.AbsoluteString ) )
			   .ForMember( m => m.DataBuffer,
			               m => m.MapFrom( s => s.DataBuffer.GetBase64EncodedString( NSDataBase64EncodingOptions.None ) ) );

			// Alarms and recurrence rules become Reminders and Repeats as the reminder repository
			// reads them.
			cfg.CreateMap<EKReminder, TaskEvent>()
			   .ForMember( m => m.CalendarIdentifier, m => m.Ignore() )
			   .ForMember( m => m.StartTime, m => m.Ignore() )
			   .ForMember( m => m.EndTime, m => m.Ignore() )
			   .ForMember( m => m.SubTasks, m => m.Ignore() )
			   .ForMember( m => m.CompletedSubTasks, m => m.Ignore() )
			   .ForMember( m => m.SkipWeekends, m => m.Ignore() )
			   .ForMember( m => m.SkipBankHolidays, m => m.Ignore() )
			   .ForMember( m => m.TimeZoneId, m => m.Ignore() )
			   .ForMember( m => m.CreatedTS, m => m.Ignore() )
			   .ForMember( m => m.UpdatedTS, m => m.Ignore() )
			   .ForMember( m => m.Created, m => m.Ignore() )
			   .ForMember( m => m.Modified, m => m.Ignore() )
			   .ForMember( m => m.LastOccurrenceUTCTime, m => m.Ignore() )
			   .ForMember( m => m.NextOccurrenceUTCTime, m => m.Ignore() )
			   .ForMember( m => m.NextOccurrenceIgnoreTime, m => m.Ignore() )
			   .ForMember( m => m.TitleAsParameter, m => m.Ignore() )
			   .ForMember( m => m.RepeatRuleId, m => m.Ignore() )
			   .ForMember( m => m.Reminders, m => m.MapFrom( ( s, d, _, c ) => c.Mapper.Map<List<CalendarEventAlarm>>( Reminders.iOS.ReminderRepository.ToAlerts( s ) ) ) )
			   .ForMember( m => m.Repeats, m => m.MapFrom( ( s, d, _, c ) => c.Mapper.Map<List<CalendarEventRepeatRule>>( Reminders.iOS.ReminderRepository.ToRepeatRules( s ) ) ) )
			   .ForMember( m => m.IdString, m => m.MapFrom( s => s.CalendarItemIdentifier ) )
			   .ForMember( m => m.Title, m => m.MapFrom( s => s.Title ) )
			   .ForMember( m => m.Id, m => m.MapFrom( s => s.CalendarItemExternalIdentifier ) )
			   .ForMember( m => m.Color, m => m.MapFrom( s => s.Calendar.CGColor.ToColor() ) )
			   .ForMember( m => m.IsMovable, m => m.MapFrom( s => s.Calendar.AllowsContentModifications ) )
			   .ForMember( m => m.IsCompleted, m => m.MapFrom( s => s.Completed ) )
			   .ForMember( m => m.CompletionDate, m => m.MapFrom( s => s.CompletionDate.ToUnixTime( s.TimeZone ) ) )
			   .ForMember( m => m.Priority, m => m.MapFrom( s => TaskEventExtensions.FromEKPriority( s.Priority ) ) )
			   .ForMember( m => m.DueDate, m => m.MapFrom( s => s.DueDateComponents.ToUnixTime() ) )
			   .ForMember( m => m.StartTime, m => m.NullSubstitute( DateTime.UtcNow ) )
			   .ForMember( m => m.Notes, m => m.MapFrom( s => s.Notes ) )
			   .ForMember( m => m.Location, m => m.MapFrom( s => s.Location ) )
			   .ForMember( m => m.Address, m => m.MapFrom( s => s.StructuredLocation ) )
			   .ForMember( m => m.EndTime, m => m.NullSubstitute( DateTime.UtcNow ) )
			   .ForMember( m => m.IsAllDay, m => m.MapFrom( s => !s.HasDueDateTime() ) )
			   .ForMember( m => m.CalendarIdString, m => m.MapFrom( s => s.Calendar.CalendarIdentifier ) )
			   .ForMember( m => m.ExtraData, m => m.MapFrom( s => s ) );

			// The reverse map writes these fields and replaces the alarms and repeat rules; location
			// and calendar on an existing EKReminder are left as they were, and the store gives a new
			// reminder its identifier.
			cfg.CreateMap<TaskEvent, EKReminder>()
			   .ForMember( m => m.StartDateComponents, m => m.Ignore() )
			   .ForMember( m => m.Calendar, m => m.Ignore() )
			   .ForMember( m => m.Url, m => m.Ignore() )
			   .ForMember( m => m.TimeZone, m => m.Ignore() )
			   .ForMember( m => m.StructuredLocation, m => m.Ignore() )
			   .ForMember( m => m.CreationDate, m => m.Ignore() )
			   .ForMember( m => m.LastModifiedDate, m => m.Ignore() )
			   .ForMember( m => m.CalendarItemExternalIdentifier, m => m.Ignore() )
			   .ForMember( m => m.Alarms, m => m.Ignore() )
			   .ForMember( m => m.RecurrenceRules, m => m.Ignore() )
			   .ForMember( m => m.Attendees, m => m.Ignore() )
			   .ForMember( m => m.CalendarItemIdentifier, m => m.Ignore() )
			   .ForMember( m => m.DueDateComponents, m => m.MapFrom( s => s.DueDate.ToCalendarComponents() ) )
			   .ForMember( m => m.Title, m => m.MapFrom( s => s.Title ) )
			   .ForMember( m => m.Priority, m => m.MapFrom( s => TaskEventExtensions.ToEKPriority( s.Priority ) ) )
			   .ForMember( m => m.CompletionDate, m => m.MapFrom( s => s.CompletionDate.ToNSDate() ) )
			   .ForMember( m => m.Completed, m => m.MapFrom( s => s.IsCompleted ) )
			   .ForMember( m => m.Notes, m => m.MapFrom( s => s.Notes ) )
			   .AfterMap( ( s, d, c ) => {
				   // An all-day task is due on its day, at no time of it.
				   if ( s.IsAllDay && d.DueDateComponents != null )
					   d.DueDateComponents.Hour = d.DueDateComponents.Minute = d.DueDateComponents.Second = NSDateComponents.Undefined;
				   // Alarms and recurrence rules are skipped by the member maps and set here. The
				   // task's Reminders and Repeats are first mapped to AlertModel and
				   // RepeatRuleModel lists through the same mapper, and this runs after the
				   // all-day due date has lost its time fields.
				   Reminders.iOS.ReminderRepository.UpdateAlarms( d, c.Mapper.Map<List<AlertModel>>( s.Reminders ) );
				   Reminders.iOS.ReminderRepository.UpdateRepeatRules( d, c.Mapper.Map<List<RepeatRuleModel>>( s.Repeats ) );
			   } );
		}
		#endregion
	}
}
