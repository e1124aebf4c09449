/*
 * Copies invitation data from an EventKit event into the app's event, taking the current user's
 * response when they are an attendee.
 */
using System.Linq;
using Calendar.Domain;
using Calendar.Interfaces;
using Calendar.Repositories;
using EventKit;
using Foundation;
using Utils;

namespace Calendar.Helpers
{
    public partial class iOSEventHelper : IiOSEventHelper
    {
        private void GetEventInvitation(EKEvent ev, Event result)
        {
            if (ev.HasAttendees)
            {
                var attendee = ev.Attendees.FirstOrDefault(a => a.IsCurrentUser);

                // Events with no attendees, or where the current user is not one, leave Invitation
                // untouched.
                if (attendee != null)
                {
                    result.Invitation = new Invitation
                    {
                        Response = EventHelper.GetResponse(attendee.ParticipantStatus)
                    };
                }
            }
        }
        private void GetEventAttendees(EKEvent ev, Event result)
        {
            // Attendees are set to an empty array and never copied from the EventKit event.
            result.Attendees = new Person[]{};
        }
    }
}
