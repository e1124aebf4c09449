/*
 * Supplies the titles and messages for iOS permission and crash-log alerts as static members that
 * build the string each time they are read. Message methods take the app name and place it into
 * the text's first placeholder through string.Format, while titles take no argument. Calendar and
 * crash-log texts read generated resource properties; the rest pass their English sentence to
 * Translate.
 */
using allano.Translations.Resx;

namespace Utils
{
	/// <summary>
	/// Texts of the iOS alerts. The translations hold the calendar permission text and the crash log
	/// texts; the others are worded like the calendar one, each English text its own translation key.
	/// The translations give one wording for iPhone and iPad.
	/// </summary>
	public static class Localized
	{
		public static string CalendarAccessDenied => "Calendar Access Denied".Translate();
		/// <summary>
		/// The resource value is the format string, so name fills its {0}; a resource without that
		/// placeholder comes back unchanged, and a null name leaves the slot empty.
		/// </summary>
		public static string CalendarAccessDeniediPhoneEnable(string name) => string.Format(AppResources._0__requires_permission_to_access_your_calendars_in_order_to_view__add_and_amend_the_events_stored_in_them__Tap_Open_Settings_and_set_Calendars_to_ON_, name);
		public static string CalendarAccessDeniedeIPadEnable(string name) => CalendarAccessDeniediPhoneEnable(name);

		public static string AddressBookAccessDenied => "Contacts Access Denied".Translate();
		/// <summary>
		/// Translate runs before Format, so each translated text must keep {0} for the app name to
		/// appear; the Reminders and Photos messages follow the same order.
		/// </summary>
		public static string AddressBookAccessDeniediPhoneEnable(string name) => string.Format("{0} requires permission to access your contacts. Tap Open Settings and set Contacts to ON".Translate(), name);
		public static string AddressBookAccessDeniedeIPadEnable(string name) => AddressBookAccessDeniediPhoneEnable(name);
		public static string AddressBookAccessRestricted => "Contacts Access Restricted".Translate();
		public static string AddressBookUsage => "Access to contacts is restricted on this device".Translate();

		public static string RemindersAccessDenied => "Reminders Access Denied".Translate();
		public static string RemindersAccessDeniediPhoneEnable(string name) => string.Format("{0} requires permission to access your reminders. Tap Open Settings and set Reminders to ON".Translate(), name);
		public static string RemindersAccessDeniedeIPadEnable(string name) => RemindersAccessDeniediPhoneEnable(name);

		public static string PhotoAccessDenied => "Photos Access Denied".Translate();
		public static string PhotoAccessDeniediPhoneEnable(string name) => string.Format("{0} requires permission to access your photos. Tap Open Settings and set Photos to ON".Translate(), name);
		public static string PhotoAccessDeniedeIPadEnable(string name) => PhotoAccessDeniediPhoneEnable(name);

		public static string SendingCrashLog => AppResources.Email_log_to_support;
		public static string SendErrorAnonymously(string name) => AppResources.WouldYouLikeToSendEmailToSupport;
	}
}
