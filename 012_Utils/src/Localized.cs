namespace Utils
{
	/// <summary>
	/// Texts of the iOS alerts. Each English text is its own translation key, so a text without a
	/// translation shows in English; the texts with a name put the app's name in.
	/// </summary>
	public static class Localized
	{
		public static string CalendarAccessDenied => "Calendar Access Denied".Translate();
		public static string CalendarAccessDeniediPhoneEnable(string name) => string.Format("{0} cannot see your calendars. On your iPhone, open Settings > {0} and turn on Calendars.".Translate(), name);
		public static string CalendarAccessDeniedeIPadEnable(string name) => string.Format("{0} cannot see your calendars. On your iPad, open Settings > {0} and turn on Calendars.".Translate(), name);

		public static string AddressBookAccessDenied => "Contacts Access Denied".Translate();
		public static string AddressBookAccessDeniediPhoneEnable(string name) => string.Format("{0} cannot see your contacts. On your iPhone, open Settings > {0} and turn on Contacts.".Translate(), name);
		public static string AddressBookAccessDeniedeIPadEnable(string name) => string.Format("{0} cannot see your contacts. On your iPad, open Settings > {0} and turn on Contacts.".Translate(), name);
		public static string AddressBookAccessRestricted => "Contacts Access Restricted".Translate();
		public static string AddressBookUsage => "Access to contacts is restricted on this device, so their birthdays and anniversaries cannot be shown.".Translate();

		public static string RemindersAccessDenied => "Reminders Access Denied".Translate();
		public static string RemindersAccessDeniediPhoneEnable(string name) => string.Format("{0} cannot see your reminders. On your iPhone, open Settings > {0} and turn on Reminders.".Translate(), name);
		public static string RemindersAccessDeniedeIPadEnable(string name) => string.Format("{0} cannot see your reminders. On your iPad, open Settings > {0} and turn on Reminders.".Translate(), name);

		public static string PhotoAccessDenied => "Photos Access Denied".Translate();
		public static string PhotoAccessDeniediPhoneEnable(string name) => string.Format("{0} cannot see your photos. On your iPhone, open Settings > {0} and turn on Photos.".Translate(), name);
		public static string PhotoAccessDeniedeIPadEnable(string name) => string.Format("{0} cannot see your photos. On your iPad, open Settings > {0} and turn on Photos.".Translate(), name);

		public static string SendingCrashLog => "Sending Crash Log".Translate();
		public static string SendErrorAnonymously(string name) => string.Format("{0} stopped unexpectedly. Send its log so the fault can be found? Anonymously leaves out who you are and your device.".Translate(), name);
	}
}
