/*
 * Declares the app's AutoMapper maps between stored models (tasks, reminders, calendar events,
 * alarms, repeat rules) and the view models shown on pages, plus maps from view-settings objects
 * onto event models. Most maps rely on same-name matching and list with Ignore the destination
 * members that have no source or belong to the page; an ignored member keeps whatever the
 * destination already holds. A few maps use ConvertUsing instead: they pick a model type by event
 * type, or translate repeat rules between the stored form and preset RepeatRule instances. Nothing
 * is mapped here; the maps take effect once the mapper built from this configuration is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Calendar;
using Calendar.Localization;
using Calendar.Standard.CalendarGroups;
using Calendar.Standard.Domain;
using Calendar.Standard.ViewModels;
using Contacts.Standard;
using Reminders.Standard.XF.Pages;
using Reminders.PCL;
using Reminders.Standard;
using Reminders.Standard.XF.Pages.TasksByList;
using Xamarin.Forms;

namespace allano.iOS.Common
{
    /// <summary>
    /// Declares the app's view-model maps on the configuration of the shared mapper that
    /// CommonRegister builds at start-up.
    /// </summary>
    public static class Mappings
    {
        /// <summary>
        /// Only declares maps on cfg; the converters below call c.Mapper.Map on maps declared
        /// later, which works because every map exists once the whole configuration is built, so
        /// declaration order does not matter.
        /// </summary>
        public static void Register(IMapperConfigurationExpression cfg)
        {
            {
                // Subtask lists are reduced to counts for the list rows; TaskList is ignored here
                // and has to be filled in by the caller after mapping.
                cfg.CreateMap<TaskEvent, TaskModel>()
                    .ForMember("AllDay", e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(m => m.Id, e => e.MapFrom(s => s.IdString))
                    .ForMember(m => m.SubTaskCount, e => e.MapFrom(s => s.SubTasks.Count))
                    .ForMember(m => m.CompletedSubTaskCount, e => e.MapFrom(s => s.CompletedSubTasks.Count))
                    .ForMember(m => m.TaskList, e => e.Ignore());
                
                // Same-type maps like this one let a model be copied onto another instance, for
                // example to clone it before editing.
                cfg.CreateMap<TaskModel, TaskModel>()
                    .ForMember("Color", e => e.Ignore())
                    .ForMember("Notes", e => e.Ignore())
                    .ForMember("AllDay", e => e.Ignore());

                // The list page hands its rows back to the repository as tasks: a row's Id is the
                // reminder's identifier, which the repository reads as IdString.
                cfg.CreateMap<TaskModel, TaskEvent>()
                    .ForMember(d => d.Color, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Address, e => e.Ignore())
                    .ForMember(d => d.CalendarIdentifier, e => e.Ignore())
                    .ForMember(d => d.IsMovable, e => e.Ignore())
                    .ForMember(d => d.IsAllDay, e => e.Ignore())
                    .ForMember(d => d.StartTime, e => e.Ignore())
                    .ForMember(d => d.EndTime, e => e.Ignore())
                    .ForMember(d => d.Reminders, e => e.Ignore())
                    .ForMember(d => d.Repeats, e => e.Ignore())
                    .ForMember(d => d.SubTasks, e => e.Ignore())
                    .ForMember(d => d.CompletedSubTasks, e => e.Ignore())
                    .ForMember(d => d.ExtraData, e => e.Ignore())
                    .ForMember(d => d.SkipWeekends, e => e.Ignore())
                    .ForMember(d => d.SkipBankHolidays, e => e.Ignore())
                    .ForMember(d => d.TimeZoneId, e => e.Ignore())
                    .ForMember(d => d.CreatedTS, e => e.Ignore())
                    .ForMember(d => d.UpdatedTS, e => e.Ignore())
                    .ForMember(d => d.Created, e => e.Ignore())
                    .ForMember(d => d.Modified, e => e.Ignore())
                    .ForMember(d => d.LastOccurrenceUTCTime, e => e.Ignore())
                    .ForMember(d => d.NextOccurrenceUTCTime, e => e.Ignore())
                    .ForMember(d => d.NextOccurrenceIgnoreTime, e => e.Ignore())
                    .ForMember(d => d.TitleAsParameter, e => e.Ignore())
                    .ForMember(d => d.RepeatRuleId, e => e.Ignore())
                    .ForMember(m => m.IdString, e => e.MapFrom(s => s.Id))
                    .ForMember(m => m.IsCompleted, e => e.MapFrom(s => s.Completed))
                    .ForMember(m => m.CalendarIdString, e => e.MapFrom(s => s.CalendarId));

                // Calendar.Standard.Domain.Calendar copies to CalendarModel by member name;
                // CGColor is not set by this map.
                cfg.CreateMap<Calendar.Standard.Domain.Calendar, CalendarModel>()
                    .ForMember(d => d.CGColor, e => e.Ignore());

                // A same-type map so one TotalReminderEventModel can be copied onto another; every
                // member is copied by name.
                cfg.CreateMap<TotalReminderEventModel, TotalReminderEventModel>();

                // A reminder as its row on a reminder list page shows it, and back for saving.
                cfg.CreateMap<ReminderEvent, Reminders.XF.ReminderEventModel>()
                    .ForMember("Location", e => e.Ignore())
                    .ForMember("Url", e => e.Ignore())
                    .ForMember("Notes", e => e.Ignore())
                    .ForMember("CalendarColor", e => e.Ignore())
                    .ForMember("BackgroundColor", e => e.Ignore())
                    .ForMember("AllDay", e => e.Ignore())
                    .ForMember("HasAlarms", e => e.Ignore())
                    .ForMember("Repeats", e => e.Ignore())
                    .ForMember("LastUpdated", e => e.Ignore())
                    .ForMember(m => m.Configuration, e => e.Ignore());
                // Going back from the row to the reminder, CompletedDate, Body, Color and the date
                // fields are ignored, so on a new ReminderEvent they stay at their defaults and
                // when mapping onto an existing one they keep its values.
                cfg.CreateMap<Reminders.XF.ReminderEventModel, ReminderEvent>()
                    .ForMember(d => d.CompletedDate, e => e.Ignore())
                    .ForMember(d => d.Body, e => e.Ignore())
                    .ForMember(d => d.Color, e => e.Ignore())
                    .ForMember(d => d.Date, e => e.Ignore())
                    .ForMember(d => d.DueDate, e => e.Ignore())
                    .ForMember(d => d.DateCompleted, e => e.Ignore())
                    .ForMember(d => d.DateOccured, e => e.Ignore())
                    .ForMember(m => m.Configuration, e => e.Ignore());

                // Only stored task data is mapped into the edit page; every ignored member is page
                // state (choices, flags, commands, tag input) that the page sets up itself and
                // that AssertConfigurationIsValid would otherwise report as unmapped.
                cfg.CreateMap<TaskEvent, EditTaskPageModel>()
                    .ForMember(d => d.CompletedDate, e => e.Ignore())
                    .ForMember(d => d.AllDay, e => e.Ignore())
                    .ForMember("Url", e => e.Ignore())
                    .ForMember(d => d.HasDueDate, e => e.Ignore())
                    .ForMember(d => d.HasDueDateBinding, e => e.Ignore())
                    .ForMember(d => d.Alerts, e => e.Ignore())
                    .ForMember(d => d.RepeatRules, e => e.Ignore())
                    .ForMember(d => d.ListId, e => e.Ignore())
                    .ForMember(d => d.ListColor, e => e.Ignore())
                    .ForMember(d => d.ListTitle, e => e.Ignore())
                    .ForMember("ListSubtitle", e => e.Ignore())
                    .ForMember("DisplayLinksInNotes", e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .DisableCtorValidation()
                    .ForMember(d => d.SelectedRepeatRule, e => e.MapFrom<TaskRepeatRuleResolver>())
                    .ForMember(d => d.AlertItems, e => e.MapFrom<AlarmModelCollectionResolver>())
                    .ForMember(d => d.NoneProject, e => e.Ignore())
                    .ForMember(d => d.Projects, e => e.Ignore())
                    .ForMember(d => d.IsEditExistingTask, e => e.Ignore())
                    .ForMember(d => d.IsEditBillingTask, e => e.Ignore())
                    .ForMember(d => d.IsEditBirthdayTask, e => e.Ignore())
                    .ForMember(d => d.SelectedProject, e => e.MapFrom<SelectedProjectResolver>())
                    .ForMember(d => d.Created, e => e.Ignore())
                    .ForMember(d => d.Modified, e => e.Ignore())
                    .ForMember(d => d.IsRepeatByCompletionRepeatRuleSske, e => e.Ignore())
                    .ForMember(d => d.IsRepeatByCompletionRepeatRule, e => e.Ignore())
                    .ForMember(d => d.IsFixedDateRepeatRule, e => e.Ignore())
                    .ForMember(d => d.Summary, e => e.Ignore())
                    .ForMember(d => d.Priorities, e => e.Ignore())
                    .ForMember(d => d.Save, e => e.Ignore())
                    .ForMember(d => d.SelectedPriority, e => e.Ignore())
                    .ForMember(d => d.EndsNever, e => e.Ignore())
                    .ForMember(d => d.Tags, e => e.Ignore())
                    .ForMember(d => d.NewTag, e => e.Ignore())
                    .ForMember(d => d.IncludePastEvent, e => e.Ignore());

                // Scheduling, timestamp and next-occurrence fields are ignored so that saving from
                // the edit page never overwrites values the page does not own.
                cfg.CreateMap<EditTaskPageModel, TaskEvent>()
                    .ForMember(d => d.IdString, e => e.Ignore())
                    .ForMember(d => d.Color, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Address, e => e.Ignore())
                    .ForMember(d => d.CalendarIdString, e => e.Ignore())
                    .ForMember(d => d.CalendarIdentifier, e => e.Ignore())
                    .ForMember(d => d.IsMovable, e => e.Ignore())
                    .ForMember(d => d.IsAllDay, e => e.Ignore())
                    .ForMember(d => d.IsCompleted, e => e.Ignore())
                    .ForMember(d => d.StartTime, e => e.Ignore())
                    .ForMember(d => d.EndTime, e => e.Ignore())
                    .ForMember(d => d.CompletionDate, e => e.Ignore())
                    .ForMember(d => d.Reminders, e => e.Ignore())
                    .ForMember(d => d.Repeats, e => e.Ignore())
                    .ForMember(d => d.SubTasks, e => e.Ignore())
                    .ForMember(d => d.CompletedSubTasks, e => e.Ignore())
                    .ForMember(d => d.ExtraData, e => e.Ignore())
                    .ForMember(d => d.SkipWeekends, e => e.Ignore())
                    .ForMember(d => d.TimeZoneId, e => e.Ignore())
                    .ForMember(d => d.SkipBankHolidays, e => e.Ignore())
                    .ForMember(d => d.UpdatedTS, e => e.Ignore())
                    .ForMember(d => d.CreatedTS, e => e.Ignore())
                    .ForMember(d => d.Created, e => e.Ignore())
                    .ForMember(d => d.Modified, e => e.Ignore())
                    .ForMember(d => d.LastOccurrenceUTCTime, e => e.Ignore())
                    .ForMember(d => d.TitleAsParameter, e => e.Ignore())
                    .ForMember(d => d.NextOccurrenceIgnoreTime, e => e.Ignore())
                    .ForMember(d => d.RepeatRuleId, e => e.Ignore())
                    .ForMember(d => d.NextOccurrenceUTCTime, e => e.Ignore());

                // Weekday entries map both ways purely by member name.
                cfg.CreateMap<RecurrenceDayOfWeek, RepeatRuleDayOfWeek>();

                cfg.CreateMap<RepeatRuleDayOfWeek, RecurrenceDayOfWeek>();

                // Alarms map to alerts by name; going back, Name and CalendarEventAlarmId are not
                // set, so a mapped alarm keeps the existing values or the defaults.
                cfg.CreateMap<CalendarEventAlarm, AlertModel>();

                cfg.CreateMap<AlertModel, CalendarEventAlarm>()
                    .ForMember(m => m.Name, e => e.Ignore())
                    .ForMember(m => m.CalendarEventAlarmId, e => e.Ignore());

                // HasEnd, HasWeekDay and HasStartDate are true whenever those members are set.
                // A missing Interval is shown as 1, so a rule
                // stored without an interval reads as "every 1 unit".
                cfg.CreateMap<CalendarEventRepeatRule, RepeatRuleModel>()
                    .ForMember(d => d.DaysOfTheWeek, e => e.MapFrom(s => s.DayOfWeek))
                    .ForMember(d => d.DaysOfTheMonth, e => e.Ignore())
                    .ForMember(d => d.MonthsOfTheYear, e => e.Ignore())
                    .ForMember(d => d.WeeksOfTheYear, e => e.Ignore())
                    .ForMember(d => d.DaysOfTheYear, e => e.Ignore())
                    .ForMember(d => d.End, e => e.MapFrom(s => s.RepeatEnd ?? new RepeatRuleEnd()))
                    .ForMember(m => m.HasEnd, e => e.MapFrom(s => s.RepeatEnd != null))
                    .ForMember(m => m.HasWeekDay, e => e.MapFrom(s => s.DayOfWeek != null))
                    .ForMember(m => m.HasStartDate, e => e.MapFrom(s => s.RepeatBegin != null))
                    .ForMember(m => m.IsAfterCompletion,
                        e => e.MapFrom(s => s.CalculationType == RepeatCalculationType.AfterCompletion))
                    .ForMember(m => m.IsWeekDayRepeating,
                        e => e.MapFrom(s => s.DayOfWeek != null && s.DayOfWeek.Any()))
                    .ForMember(m => m.Interval, e => e.MapFrom(s => s.Interval ?? 1))
                    .ForMember(m => m.Frequency, e => e.MapFrom(s => (Frequency)(s.RepeatUnit - 1)));

                // A rule from the edit page as the task stores it; RepeatUnit counts from Hourly, one
                // before Frequency's Daily.
                cfg.CreateMap<RepeatRuleModel, CalendarEventRepeatRule>()
                    .ForMember(d => d.CalculationType, e => e.Ignore())
                    .ForMember(d => d.DayOfWeek, e => e.MapFrom(s => s.DaysOfTheWeek))
                    .ForMember(d => d.RepeatEnd, e => e.MapFrom(s => s.End))
                    .ForMember(d => d.RepeatBegin, e => e.Ignore())
                    .ForMember(m => m.RepeatUnit, e => e.MapFrom(s => (RepeatUnit)(s.Frequency + 1)));

                // Turns a stored rule into the view-side RepeatRule. A null or 1 interval gives
                // the shared preset instance, for example RepeatRule.Daily; any other interval
                // gives a new instance, for example Weekly with Interval 2.
                cfg.CreateMap<CalendarEventRepeatRule, RepeatRule>()
                    .ConvertUsing((s, d, c) =>
                    {
                        // Branches are tried in order and the first match wins, so Daily, Monthly
                        // and Yearly ignore IsWeekDayRepeating, while Weekly leaves the weekday
                        // case to the last branch. A unit matching no branch, for example Hourly
                        // without the weekday flag, yields null.
                        RepeatRule result = null;
                        // A null source gives null rather than a default rule.
                        if (s == null)
                        {
                            result = null;
                        }
                        else
                        {
                            if (s.RepeatUnit == RepeatUnit.Daily)
                            {
                                // Because the preset object itself is returned, changing the
                                // result changes it for every rule mapped later; any other
                                // interval builds a fresh rule, for example 3 gives a daily rule
                                // every 3 days.
                                if (s.Interval == null || s.Interval == 1)
                                    result = RepeatRule.Daily;
                                else
                                {
                                    // Recurrence is given to the constructor and Frequency set
                                    // afterwards; both name the same unit in every branch.
                                    var rule = new RepeatRule(EventRecurrence.Daily);
                                    rule.Frequency = RecurrenceFrequency.Daily;
                                    // Interval is non-null in this branch, so GetValueOrDefault
                                    // returns the stored value.
                                    rule.Interval = s.Interval.GetValueOrDefault();
                                    result = rule;
                                }
                            }
                            else if (s.RepeatUnit == RepeatUnit.Weekly && !s.IsWeekDayRepeating)
                            {
                                // Reached only when the weekday flag is off; weekly rules with it
                                // set go to the WeekDays branch below.
                                if (s.Interval == null || s.Interval == 1)
                                    result = RepeatRule.Weekly;
                                else
                                {
                                    var rule = new RepeatRule(EventRecurrence.Weekly);
                                    rule.Frequency = RecurrenceFrequency.Weekly;
                                    rule.Interval = s.Interval.GetValueOrDefault();
                                    result = rule;
                                }
                            }
                            else if (s.RepeatUnit == RepeatUnit.Monthly)
                            {
                                // Monthly and Yearly follow the Daily pattern: the shared preset
                                // for interval null or 1, a new rule otherwise, for example
                                // Monthly with Interval 6 gives a rule every 6 months.
                                if (s.Interval == null || s.Interval == 1)
                                    result = RepeatRule.Monthly;
                                else
                                {
                                    var rule = new RepeatRule(EventRecurrence.Monthly);
                                    rule.Frequency = RecurrenceFrequency.Monthly;
                                    rule.Interval = s.Interval.GetValueOrDefault();
                                    result = rule;
                                }
                            }
                            else if (s.RepeatUnit == RepeatUnit.Yearly)
                            {
                                if (s.Interval == null || s.Interval == 1)
                                    result = RepeatRule.Yearly;
                                else
                                {
                                    var rule = new RepeatRule(EventRecurrence.Yearly);
                                    rule.Frequency = RecurrenceFrequency.Yearly;
                                    rule.Interval = s.Interval.GetValueOrDefault();
                                    result = rule;
                                }
                            }
                            else if (s.IsWeekDayRepeating)
                            {
                                // Reached for any rule with the weekday flag whose unit is not
                                // Daily, Monthly or Yearly; whatever that unit, a non-preset
                                // interval builds a weekly work-week rule, so Weekly or Hourly
                                // with Interval 2 both give a rule every 2 weeks on work days.
                                if (s.Interval == null || s.Interval == 1)
                                    result = RepeatRule.WeekDays;
                                else
                                {
                                    var rule = new RepeatRule(EventRecurrence.Weekly);
                                    rule.Frequency = RecurrenceFrequency.Weekly;
                                    rule.Interval = s.Interval.GetValueOrDefault();
                                    rule.WorkWeekOnly = true;
                                    result = rule;
                                }
                            }
                        }

                        return result;
                    });

                // Maps the other way. Presets are recognised by Equals against the shared
                // instances, and each one becomes an interval-1 stored rule.
                cfg.CreateMap<RepeatRule, CalendarEventRepeatRule>()
                    .ConvertUsing((s, d, c) =>
                    {
                        // Round trip: RepeatRule.WeekDays gives Weekly, Interval 1,
                        // IsWeekDayRepeating true, which the map above turns back into
                        // RepeatRule.WeekDays.
                        CalendarEventRepeatRule result = null;
                        if (s == null)
                        {
                            result = null;
                        }
                        else
                        {
                            // Equals(a, b) is object.Equals: it is true for the same instance and
                            // otherwise asks RepeatRule's own Equals, so a separately built daily
                            // rule matches here only if that method treats it as equal.
                            if (Equals(s, RepeatRule.Daily))
                            {
                                // Preset branches leave CalculationType at its default; only the
                                // general branch below sets it.
                                result = new CalendarEventRepeatRule {Interval = 1, RepeatUnit = RepeatUnit.Daily};
                            }
                            else if (Equals(s, RepeatRule.Weekly))
                            {
                                result = new CalendarEventRepeatRule {Interval = 1, RepeatUnit = RepeatUnit.Weekly};
                            }
                            else if (Equals(s, RepeatRule.Monthly))
                            {
                                result = new CalendarEventRepeatRule {Interval = 1, RepeatUnit = RepeatUnit.Monthly};
                            }
                            else if (Equals(s, RepeatRule.Yearly))
                            {
                                result = new CalendarEventRepeatRule {Interval = 1, RepeatUnit = RepeatUnit.Yearly};
                            }
                            else if (Equals(s, RepeatRule.WeekDays))
                            {
                                // The weekday preset is stored as a weekly unit with the weekday
                                // flag, which is how the map above tells it apart from plain
                                // weekly.
                                result = new CalendarEventRepeatRule
                                {
                                    Interval = 1, RepeatUnit = RepeatUnit.Weekly, IsWeekDayRepeating = true
                                };
                            }
                            else
                            {
                                var rule = new CalendarEventRepeatRule();
                                // Recurrence picks the unit; any value other than Yearly, Monthly,
                                // Weekly or Daily is stored as Hourly.
                                rule.RepeatUnit = s.Recurrence == EventRecurrence.Yearly
                                    ? RepeatUnit.Yearly
                                    : s.Recurrence == EventRecurrence.Monthly
                                        ? RepeatUnit.Monthly
                                        : s.Recurrence == EventRecurrence.Weekly
                                            ? RepeatUnit.Weekly
                                            : s.Recurrence == EventRecurrence.Daily
                                                ? RepeatUnit.Daily
                                                : RepeatUnit.Hourly;

                                // The map to RepeatRuleModel reads CalculationType only for
                                // IsAfterCompletion, which this value leaves false.
                                rule.CalculationType = RepeatCalculationType.UniformAbsolute;
                                // Interval and the work-week flag are copied as they are, so a
                                // weekly rule every 2 weeks on work days comes back through the
                                // map above as a weekly work-week rule with Interval 2.
                                rule.Interval = s.Interval;
                                rule.IsWeekDayRepeating = s.WorkWeekOnly;

                                result = rule;
                            }
                        }

                        return result;
                    });

                // Repeat ends map both ways by member name.
                cfg.CreateMap<RepeatEnd, RepeatRuleEnd>();

                cfg.CreateMap<RepeatRuleEnd, RepeatEnd>();

                // Chooses the screen model by event type. Types not listed in the switch map to
                // null.
                cfg.CreateMap<CalendarEvent, BaseEventModel>()
                    .ConvertUsing((s, _, c) =>
                    {
                        BaseEventModel model = null;
                        // Each case hands the same event to the mapper with a narrower
                        // destination, so a Regular event is mapped by the CalendarEvent to
                        // EventModel map below, a Contact one becomes a ContactEventModel and a
                        // Tracking one a TotalReminderEventModel.
                        switch (s.CalendarEventType)
                        {
                            case CalendarEventType.Regular:
                                model = c.Mapper.Map<EventModel>(s);
                                break;
                            case CalendarEventType.Contact:
                                model = c.Mapper.Map<ContactEventModel>(s);
                                break;
                            case CalendarEventType.Tracking:
                                model = c.Mapper.Map<TotalReminderEventModel>(s);
                                break;
                        }

                        return model;
                    });

                // Dispatches on runtime type: calendar events are mapped by their event type, and
                // types not listed there go through the base map. Any IEvent that is not a
                // CalendarEvent falls through the outer switch and returns null.
                cfg.CreateMap<IEvent, BaseEventModel>()
                    .Include<CalendarEvent, BaseEventModel>()
                    .Include<TaskEvent, TaskModel>()
                    .ConvertUsing((s, _, c) =>
                    {
                        BaseEventModel model = null;
                        // Pattern match on the runtime type; the CalendarEvent case repeats the
                        // event-type switch of the map above, adding a default branch.
                        switch (s)
                        {
                            case CalendarEvent ce:
                                switch (ce.CalendarEventType)
                                {
                                    case CalendarEventType.Regular:
                                        model = c.Mapper.Map<EventModel>(ce);
                                        break;
                                    case CalendarEventType.Contact:
                                        model = c.Mapper.Map<ContactEventModel>(ce);
                                        break;
                                    case CalendarEventType.Tracking:
                                        model = c.Mapper.Map<TotalReminderEventModel>(ce);
                                        break;
                                    default:
                                        // For other event types the event is mapped again with
                                        // BaseEventModel as the destination.
                                        model = c.Mapper.Map<BaseEventModel>(ce);
                                        break;
                                }

                                break;
                        }

                        return model;
                    });

                // Regular calendar events to EventModel; members not ignored are copied by name,
                // and the flags and colour texts are left at the model's defaults.
                cfg.CreateMap<CalendarEvent, EventModel>()
                    .ForMember(d => d.HasPriority, e => e.Ignore())
                    .ForMember(d => d.HasLocation, e => e.Ignore())
                    .ForMember(d => d.HasNotes, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore());

                // Unlike the CalendarEvent map above, this one also ignores Location, Notes and
                // StartDate, so an event mapped through the interface keeps these at their
                // defaults.
                cfg.CreateMap<IEvent, EventModel>()
                    .ForMember(d => d.HasPriority, e => e.Ignore())
                    .ForMember(d => d.HasLocation, e => e.Ignore())
                    .ForMember(d => d.HasNotes, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore());

                // HasPriority is true only for a priority above 1, so 1 gives false and 2 gives
                // true. ReminderSortDate takes the due date, else the completion date, else the
                // occurrence date, so an undated completed item sorts by when it was completed.
                cfg.CreateMap<ConsolidatedReminderListEvent, TotalReminderEventModel>()
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(m => m.Priority, e => e.MapFrom(s => s.Priority))
                    .ForMember(m => m.HasPriority, e => e.MapFrom(s => s.Priority > 1))
                    .ForMember(m => m.HasLocation, e => e.Ignore())
                    .ForMember(m => m.ShowAsFree, e => e.Ignore())
                    .ForMember(m => m.ReminderSortDate,
                        e => e.MapFrom(s => s.DueDate ?? s.DateCompleted ?? s.DateOccured))
                    .ForMember(m => m.HasAlerts, e => e.Ignore())
                    .ForMember(m => m.ItemText, e => e.Ignore())
                    .ForMember(m => m.HasNotes, e => e.Ignore())
                    .ForMember(m => m.HasRecurrence, e => e.Ignore());

                // Same as the consolidated map above, except that ReminderSortDate comes from
                // DueDate alone.
                cfg.CreateMap<ReminderListEvent, TotalReminderEventModel>()
                    .ForMember(d => d.ShowAsFree, e => e.Ignore())
                    .ForMember(d => d.HasLocation, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(m => m.Priority, e => e.MapFrom(s => s.Priority))
                    .ForMember(m => m.HasPriority, e => e.MapFrom(s => s.Priority > 1))
                    .ForMember(m => m.ReminderSortDate, e => e.MapFrom(s => s.DueDate))
                    .ForMember(m => m.HasAlerts, e => e.Ignore())
                    .ForMember(m => m.ItemText, e => e.Ignore())
                    .ForMember(m => m.HasNotes, e => e.Ignore())
                    .ForMember(m => m.HasRecurrence, e => e.Ignore());

                // Contact events follow the consolidated reminder rules for priority and sort
                // date, and also copy Body; Contact is not set here.
                cfg.CreateMap<ContactEvent, ContactEventModel>()
                    .ForMember(d => d.Contact, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(m => m.Priority, e => e.MapFrom(s => s.Priority))
                    .ForMember(m => m.Body, e => e.MapFrom(s => s.Body))
                    .ForMember(m => m.HasPriority, e => e.MapFrom(s => s.Priority > 1))
                    .ForMember(m => m.HasLocation, e => e.Ignore())
                    .ForMember(m => m.ShowAsFree, e => e.Ignore())
                    .ForMember(m => m.ReminderSortDate,
                        e => e.MapFrom(s => s.DueDate ?? s.DateCompleted ?? s.DateOccured))
                    .ForMember(m => m.HasAlerts, e => e.Ignore())
                    .ForMember(m => m.ItemText, e => e.Ignore())
                    .ForMember(m => m.HasNotes, e => e.Ignore())
                    .ForMember(m => m.HasRecurrence, e => e.Ignore());

                // Copying one ContactEventModel onto another keeps the destination's own Contact.
                cfg.CreateMap<ContactEventModel, ContactEventModel>()
                    .ForMember(m => m.Contact, e => e.Ignore());


                // List-view rows are drawn with transparent colours and show a StartDate text of
                // the referenced time as "HH:mm", for example 09:05. The text is empty when no
                // time is referenced.
                cfg.CreateMap<ListViewSettings, BaseEventModel>()
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.StartDate, e => e.Ignore())
                    .ForMember(x => x.ColorHex, e => e.MapFrom(_ => Color.Transparent.ToHex()))
                    .ForMember(x => x.TextColorHex, e => e.MapFrom(_ => Color.Transparent.ToHex()))
                    .ForMember(x => x.CalendarEventId, e => e.MapFrom(h => h.CalendarEventId))
                    .ForMember(x => x.StartDate, e => e.MapFrom(h =>
                        h.ReferencedDateTime != null ? h.ReferencedDateTime.Value.ToString("HH:mm") : ""))
                    .ForMember(x => x.Title, e => e.MapFrom(h => h.Title));

                // The Include below names this map; AutoMapper wants it declared.
                cfg.CreateMap<ListViewSettings, ContactEventModel>()
                    .ForMember(d => d.Priority, e => e.Ignore())
                    .ForMember(d => d.Body, e => e.Ignore())
                    .ForMember(d => d.ShowAsFree, e => e.Ignore())
                    .ForMember(d => d.ReminderSortDate, e => e.Ignore())
                    .ForMember(d => d.HasAlerts, e => e.Ignore())
                    .ForMember(d => d.ItemText, e => e.Ignore())
                    .ForMember(d => d.HasRecurrence, e => e.Ignore())
                    .ForMember(d => d.Contact, e => e.Ignore())
                    .ForMember(d => d.HasPriority, e => e.Ignore())
                    .ForMember(d => d.HasLocation, e => e.Ignore())
                    .ForMember(d => d.HasNotes, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore());

                // Include makes the ContactEventModel map above the derived pair of this one, so
                // it inherits the member settings declared here.
                cfg.CreateMap<ListViewSettings, EventModel>()
                    .ForMember(d => d.HasPriority, e => e.Ignore())
                    .ForMember(d => d.HasLocation, e => e.Ignore())
                    .ForMember(d => d.HasNotes, e => e.Ignore())
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .Include<ListViewSettings, ContactEventModel>();
                
                // Day, week and month settings fill a BaseEventModel with nothing beyond same-name
                // members: title, colours, event id and start text are all ignored.
                cfg.CreateMap<DayViewSettings, BaseEventModel>()
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.StartDate, e => e.Ignore());

                // The settings' HasPriority, HasLocation and HasNotes flags are copied onto the
                // event model; title, text and colour members are left alone.
                cfg.CreateMap<DayViewSettings, EventModel>()
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.HasPriority, e => e.MapFrom(h => h.HasPriority))
                    .ForMember(x => x.HasLocation, e => e.MapFrom(h => h.HasLocation))
                    .ForMember(x => x.HasNotes, e => e.MapFrom(h => h.HasNotes));

                // Same as the day settings map: only the three Has flags and same-name members are
                // copied.
                cfg.CreateMap<WeekViewSettings, EventModel>()
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.HasPriority, e => e.MapFrom(h => h.HasPriority))
                    .ForMember(x => x.HasLocation, e => e.MapFrom(h => h.HasLocation))
                    .ForMember(x => x.HasNotes, e => e.MapFrom(h => h.HasNotes));

                // Same ignore list as the day settings map to BaseEventModel.
                cfg.CreateMap<WeekViewSettings, BaseEventModel>()
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.StartDate, e => e.Ignore());

                // Month settings copy the same three Has flags as the day and week maps.
                cfg.CreateMap<MonthViewSettings, EventModel>()
                    .ForMember(d => d.Location, e => e.Ignore())
                    .ForMember(d => d.Notes, e => e.Ignore())
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.StartDate, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.HasPriority, e => e.MapFrom(h => h.HasPriority))
                    .ForMember(x => x.HasLocation, e => e.MapFrom(h => h.HasLocation))
                    .ForMember(x => x.HasNotes, e => e.MapFrom(h => h.HasNotes));
                // Mirrors the day and week settings maps to BaseEventModel.
                cfg.CreateMap<MonthViewSettings, BaseEventModel>()
                    .ForMember(d => d.Title, e => e.Ignore())
                    .ForMember(d => d.ColorHex, e => e.Ignore())
                    .ForMember(d => d.TextColorHex, e => e.Ignore())
                    .ForMember(d => d.CalendarEventId, e => e.Ignore())
                    .ForMember(d => d.IsBusy, e => e.Ignore())
                    .ForMember(x => x.StartDate, e => e.Ignore());
            }
        }
    }
}
