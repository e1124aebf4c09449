/*
 * Reminder priority levels, valued 0 to 3 in declaration order.
 */
using LordeZo;
using Reminders.PCL;
using Utils;
using Calendar;

namespace Reminders.PCL
{
    public enum ReminderPriority
    {
        None,
        Low,
        Medium,
        High
    }
}
