using System;

namespace myCalPRO
{
    /// <summary>
    /// The features that a purchase unlocks; each holds the permission request installed for it at
    /// start-up, or null when the feature needs none.
    /// </summary>
    public static class Enhancements
    {
        public static Action<Action> QUICK_ACTION_SHORTCUTS;
        public static Action<Action> WIDGET_PURCHASE;
        public static Action<Action> EXTENDED_VIEWS;
        public static Action<Action> ADDITIONAL_CALENDARS_PURCHASE;
        public static Action<Action> EXTRAS_PACK_PURCHASE;
        public static Action<Action> DND_PURCHASE;
        public static Action<Action> ALARMS_PURCHASE;
        public static Action<Action> CALDAV_SYNC;
        public static Action<Action> REMINDERS;
    }
}
