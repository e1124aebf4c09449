/*
 * Builds an event from an EventKit EKEvent. SetCompleted copies the calendar, title, dates,
 * location, availability, first alarm and recurrence, then saves through the base class. Notes may
 * carry JSON with a version and invitee lists, and both SetCompleted and SetNotes unpack it.
 * BirthdayPersonId maps a person id through the loaded contacts while the contact lock is held.
 * ViewEvent opens the system calendar at the event's start, and MyEventViewDelegate refreshes the
 * calendar and closes the event view when the user finishes with it.
 */
using Autofac;
using Calendar.Standard;
using CoreGraphics;
using EventKit;
using Foundation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Contacts.Standard.Contracts;
using UIKit;
using Xamarin.Forms;

namespace Calendar
{
    public class Event : BaseEvent
    {
        /// <summary>
        /// While the contact lock is held, the id is looked up as a string key in the loaded
        /// contacts. A missing key stores -1, and a found key stores that contact's Id. Without the
        /// lock the value is stored as given and the parameterless SetCompleted is called.
        /// </summary>
        public int BirthdayPersonId
        {
            set
            {
                var tmpId = value + "";
                if (AppHelper.Instance._contactLock.IsLocked)
                {
                    if (LoadingHelper.contacts.ContainsKey(tmpId) == false)
                    {
                        _currentPersonId = -1;
                        return;
                    }

                    _currentPersonId = LoadingHelper.contacts[tmpId].Id;
                }
                else
                {
                    _currentPersonId = value;
                    SetCompleted();
                }
            }
        }
        /// <summary>
        /// -1 means no person is linked.
        /// </summary>
        private int _currentPersonId = -1;

        private List<int> _inviteeePersonIds = new List<int>();

        public List<int> InviteeePersonIds
        {
            get => _inviteeePersonIds;
            private set => _inviteeePersonIds = value;
        }

        private Dictionary<int, List<int>> _inviteeesByStatus = new Dictionary<int, List<int>>();

        public Dictionary<int, List<int>> InviteeesByStatus
        {
            get => _inviteeesByStatus;
            private set => _inviteeesByStatus = value;
        }

        private List<string> _unknownInvitees = new List<string>();

        public List<string> UnknownInvitees
        {
            get => _unknownInvitees;
            private set => _unknownInvitees = value;
        }

        public Event()
        {
            UnknownInvitees = new List<string>();
            InviteeePersonIds = new List<int>();
        }

        public void ViewEvent()
        {
            // The calshow: URL scheme takes whole seconds since NSDate's reference date, taken
            // from the UTC start.
            Foundation.NSUrl url = new NSUrl("calshow:" + (long) ((NSDate) StartDate.UtcDateTime).SecondsSinceReferenceDate);
            UIApplication.SharedApplication.OpenUrl(url);
        }

        /// <summary>
        /// Non-empty notes with DeleteAfterCompletion already set delete the event and return
        /// before anything is copied. Empty or whitespace notes mark the event for deletion after
        /// completion, and the fields are still copied. Any later step dereferences ev, so it must
        /// not be null.
        /// </summary>
        public void SetCompleted(EKEvent ev)
        {
            if (string.IsNullOrWhiteSpace(ev?.Notes) == false)
            {
                if (DeleteAfterCompletion)
                {
                    Delete();
                    return;
                }

                try
                {
                    // Notes starting with "{" are read as EventVersionInfo, and others become the
                    // plain notes. If that throws, the notes are tried as a bare Version, then as
                    // EventVersionInfo again, and finally kept as raw text.
                    if (ev.Notes.StartsWith("{"))
                    {
                        var versionInfo =
                            JsonConvert.DeserializeObject<EventVersionInfo>(ev.Notes);
                        Notes = versionInfo.Notes;
                        EventVersion = versionInfo.EventVersion;
                        InviteeesByStatus = versionInfo.InviteeesByStatus;
                        UnknownInvitees = versionInfo.UnknownInvitees;
                    }
                    else
                    {
                        Notes = ev.Notes;
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        var versionInfo = JsonConvert.DeserializeObject<Version>(ev.Notes);
                        EventVersion = versionInfo;
                    }
                    catch (Exception)
                    {
                        try
                        {
                            var versionInfo =
                                JsonConvert.DeserializeObject<EventVersionInfo>(ev.Notes);
                            Notes = versionInfo.Notes;
                            EventVersion = versionInfo.EventVersion;
                            InviteeesByStatus = versionInfo.InviteeesByStatus;
                            UnknownInvitees = versionInfo.UnknownInvitees;
                        }
                        catch (Exception)
                        {
                            Notes = ev.Notes;
                        }
                    }
                }
            }
            else
            {
                DeleteAfterCompletion = true;
            }

            // Keeps the source EKEvent on the object.
            _oldEvent = ev;

            var cal = ev.Calendar;
            CalendarTitle = cal.Title;
            // Stores the hash code of the calendar identifier string, not the identifier itself.
            CalendarId = cal.CalendarIdentifier.GetHashCode();
            Title = ev.Title;
            AllDay = ev.AllDay;

            // EventKit's all-day end lies within its last day, so its date is the inclusive end
            // date.
            if (AllDay)
            {
                StartDate = new DateTimeOffset(ev.StartDate.ToDateTime().Date);
                EndDate = new DateTimeOffset(ev.EndDate.ToDateTime().Date);
            }
            else
            {
                StartDate = new DateTimeOffset(ev.StartDate.ToDateTime());
                EndDate = new DateTimeOffset(ev.EndDate.ToDateTime());
            }

            Url = ev.Url?.AbsoluteString;
            Location = ev.Location;

            // Only Free maps to Free; every other availability becomes Busy.
            switch (ev.Availability)
            {
                case EKEventAvailability.Busy:
                    FreeBusy = Standard.Action.FreeBusy.BusyFreeBusy.Busy;
                    break;
                case EKEventAvailability.Free:
                    FreeBusy = Standard.Action.FreeBusy.BusyFreeBusy.Free;
                    break;
                default:
                    FreeBusy = Standard.Action.FreeBusy.BusyFreeBusy.Busy;
                    break;
            }

            // The alarm count is cast straight to AudioNotification, so 2 alarms give the enum
            // value 2 and no alarms give 0.
            Notification = (AudioNotification) (ev.Alarms?.Length ?? 0);
            if (ev.Alarms != null && ev.Alarms.Any())
            {
                // Only the first alarm is read because of the break. Its offset is in seconds
                // before the start, so −300 means five minutes; any offset not listed falls back
                // to AtTime.
                foreach (var alarm in ev.Alarms)
                {
                    if (alarm.RelativeOffset == 0)
                    {
                        AlarmTime = Standard.Action.AlarmTime.AtTime;
                    }
                    else if (alarm.RelativeOffset == -300)
                    {
                        AlarmTime = Standard.Action.AlarmTime.FiveMins;
                    }
                    else if (alarm.RelativeOffset == -600)
                    {
                        AlarmTime = Standard.Action.AlarmTime.TenMins;
                    }
                    else if (alarm.RelativeOffset == -1200)
                    {
                        AlarmTime = Standard.Action.AlarmTime.TwentyMins;
                    }
                    else if (alarm.RelativeOffset == -1800)
                    {
                        AlarmTime = Standard.Action.AlarmTime.ThirtyMins;
                    }
                    else if (alarm.RelativeOffset == -3600)
                    {
                        AlarmTime = Standard.Action.AlarmTime.OneHour;
                    }
                    else if (alarm.RelativeOffset == -7200)
                    {
                        AlarmTime = Standard.Action.AlarmTime.TwoHours;
                    }
                    else if (alarm.RelativeOffset == -86400)
                    {
                        AlarmTime = Standard.Action.AlarmTime.OneDay;
                    }
                    else if (alarm.RelativeOffset == -172800)
                    {
                        AlarmTime = Standard.Action.AlarmTime.TwoDays;
                    }
                    else
                    {
                        AlarmTime = Standard.Action.AlarmTime.AtTime;
                    }

                    break;
                }
            }

            // The recurrence is copied only when it has a Frequency. Otherwise Recurrence keeps
            // whatever it held before.
            var recurrence = AppHelper.Instance.GetRecurrence(ev.RecurrenceRules);
            if (string.IsNullOrWhiteSpace(recurrence.Frequency) == false)
            {
                Recurrence = new Standard.Repeat.RecurrenceRules()
                {
                    DaysOfWeek = recurrence.DaysOfWeek,
                    DaysOfMonth = recurrence.DaysOfMonth,
                    MonthsOfYear = recurrence.MonthsOfYear,
                    WeekNumbers = recurrence.WeekNumbers,
                    YearDays = recurrence.YearDays,
                    Interval = recurrence.Interval,
                    End = recurrence.End,
                    Frequency = recurrence.Frequency,
                    SetPositions = recurrence.SetPositions
                };
            }

            // Persists once every field above has been set.
            base.Save();
        }

        /// <summary>
        /// Whitespace or empty notes change nothing. JSON notes are parsed without a catch, so
        /// malformed JSON throws to the caller. Plain text also sets EventVersion to 2.0.0.
        /// </summary>
        public void SetNotes(string notes)
        {
            if (string.IsNullOrWhiteSpace(notes) == false)
            {
                if (notes.StartsWith("{"))
                {
                    var versionInfo = JsonConvert.DeserializeObject<EventVersionInfo>(notes);
                    Notes = versionInfo.Notes;
                    EventVersion = versionInfo.EventVersion;
                    InviteeesByStatus = versionInfo.InviteeesByStatus;
                    UnknownInvitees = versionInfo.UnknownInvitees;
                }
                else
                {
                    Notes = notes;
                    EventVersion = Version.Parse("2.0.0");
                }
            }
        }
    }

    /// <summary>
    /// Controller must be set before Completed runs, because Completed dismisses it right after
    /// asking the app to show the calendar.
    /// </summary>
    internal class MyEventViewDelegate : EventKitUI.EKEventViewDelegate
    {
        private UIViewController _Controller;

        public UIViewController Controller
        {
            set { _Controller = value; }
        }

        public override void Completed(EventKitUI.EKEventViewController ctrl,
            EventKitUI.EKEventViewAction action)
        {
            AppHelper.Instance.DisplayCalendarIfActive();
            _Controller.DismissViewController(true, null);
        }
    }
}
