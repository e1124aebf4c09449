/*
 * Holds three small app-wide helpers: a marker interface for views that link cells open, static
 * feature switches, and shared captions. The captions are read-only properties computed on every
 * access, so each call returns the text for the current language and nothing is cached. The first
 * group reads typed resource entries directly; the rest pass English text to the Translate
 * extension and return its result.
 */
using allano.Translations.Resx;
using Utils;

namespace LordeZo
{
	/// <summary>
	/// Marks a view that a link cell opens.
	/// </summary>
	public interface IView
	{
	}

	/// <summary>
	/// Switches for features that are turned on one by one; off until the app turns them on.
	/// </summary>
	public static class FeatureFlags
	{
		/// <summary>
		/// A plain auto-property, false until set, with no change notification; code reading it
		/// sees the value only at the moment it reads.
		/// </summary>
		public static bool EnhancedRowMenu { get; set; }
	}

	/// <summary>
	/// Shared button captions, from the app's translations.
	/// </summary>
	public static class Strings
	{
		public static string Cancel => AppResources.Cancel;

		public static string Delete => AppResources.Delete;

		public static string Ok => AppResources.Ok;

		/// <summary>
		/// Several captions read resource entries with other names, for example Edit reads
		/// Edit_Event and CopyEvent reads Duplicate, so search by the entry name when changing one.
		/// </summary>
		public static string Edit => AppResources.Edit_Event;

		public static string SetCompleted => AppResources.Mark_As_Completed;

		public static string Delay => AppResources.Delay;

		public static string Category => AppResources.Set_Category_Tag;

		public static string Color => AppResources.Completion_Color;

		public static string CopyEvent => AppResources.Duplicate;

		/// <summary>
		/// From here on the English text itself is what Translate receives, so changing the wording
		/// changes what is looked up.
		/// </summary>
		public static string ClearCompleted => "Clear completed".Translate ();

		public static string ShowInMaps => "Show in Maps".Translate ();

		public static string MapTitle => "Map".Translate ();

		public static string DirectionsInMaps => "Directions in Maps".Translate ();

		public static string NavigateInMaps => "Navigate in Maps".Translate ();

		public static string Navigate => "Navigate".Translate ();

		public static string Print => "Print".Translate ();

		public static string DeleteAsSpam => "Delete as spam".Translate ();

		public static string MovedToSpamTitle => "Moved to spam".Translate ();

		public static string MovedToSpamContext => "The invitation is deleted as spam.".Translate ();

		public static string ReportSpam => "Report spam".Translate ();

		public static string ReportSpamMessage => "Send the invitation to be reported as spam?".Translate ();

		public static string SendEmailMessage => "Send email".Translate ();

		public static string Call => "Call".Translate ();

		public static string Message => "Message".Translate ();

		public static string Tap => "Show contact".Translate ();

		public static string SendEmail => "Email".Translate ();

		public static string HereIs => "Here is a contact".Translate ();

		public static string TurnOffBirthdayCalendar => "Turn off birthdays".Translate ();

		public static string OneHourLater => "One hour later".Translate ();

		public static string TwoHoursLater => "Two hours later".Translate ();

		public static string OneDayLater => "One day later".Translate ();

		public static string attachments_note => "Note".Translate ();

		public static string attachments_photo => "Photo".Translate ();

		public static string attachments_video => "Video".Translate ();

		public static string attachments_video_file => "Video file".Translate ();

		public static string attachments_audio_file => "Audio file".Translate ();
	}
}
