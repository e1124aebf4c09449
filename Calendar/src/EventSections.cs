using System;
using System.IO;
using System.Linq;
using Calendar.Standard.Helpers;
using CoreGraphics;
using CoreLocation;
using Foundation;
using Newtonsoft.Json.Linq;
using Reminders.Standard;
using UIKit;
using Utils;
using Event = Calendar.Standard.Domain.CalendarEvent;

namespace Calendar
{
	/// <summary>
	/// The colour an event takes when it is completed: its own colour at a third of its opacity.
	/// </summary>
	public static class EventHelper
	{
		public static UIColor GetCompletionColor (UIColor color)
		{
			return color.ColorWithAlpha (0.3f);
		}
	}

	/// <summary>
	/// Tags an event can be given from the event menu.
	/// </summary>
	public enum CategoryTag
	{
		Work,
		Home,
		Friends,
		Holiday,
		Sports,
		Shopping
	}

	/// <summary>
	/// Edits an event in the event editor, through the calendar helper.
	/// </summary>
	public class EventSection
	{
		public EventSection (UIViewController controller)
		{
		}

		public void Edit (Event ev)
		{
			((CalendarHelper)ContainerResolver.Resolve<ICalendarHelper> ()).EditEvent (ev.Id, ev.StartDate);
		}
	}

	/// <summary>
	/// Opens a task in the task editor.
	/// </summary>
	public class TaskSection
	{
		public TaskSection (UIViewController controller)
		{
		}

		public void EditTask (object parent, IEvent task)
		{
			ContainerResolver.Resolve<Reminder.ITaskHelper> ().OpenTask ((TaskEvent)task);
		}
	}

	/// <summary>
	/// A contact the event menus offer to call, message, mail or show.
	/// </summary>
	public interface IPerson
	{
		string PhoneNumber { get; }

		string EmailAddress { get; }

		string FullName { get; }

		void Go ();
	}

	/// <summary>
	/// Calls or messages a contact through the phone's own apps.
	/// </summary>
	public class TelephonyMenu
	{
		public static CGColor BorderColor { get; } = UIColor.FromRGB (209, 209, 214).CGColor;

		readonly IPerson _person;

		public TelephonyMenu (IPerson person, string title, UIViewController controller)
		{
			_person = person;
		}

		public void Call ()
		{
			Open ("tel:");
		}

		public void Message ()
		{
			Open ("sms:");
		}

		void Open (string scheme)
		{
			UIApplication.SharedApplication.OpenUrl (new NSUrl (scheme + new string (_person.PhoneNumber.Where (c => char.IsDigit (c) || c == '+').ToArray ())));
		}
	}

	/// <summary>
	/// A place shown in Maps, or navigated to.
	/// </summary>
	public class PlacemarkAddress
	{
		public PlacemarkAddress ()
		{
		}

		public PlacemarkAddress (CLPlacemark placemark)
		{
			Latitude = placemark.Location.Coordinate.Latitude;
			Longitude = placemark.Location.Coordinate.Longitude;
		}

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public void Show ()
		{
			UIApplication.SharedApplication.OpenUrl (new NSUrl (FormattableString.Invariant ($"http://maps.apple.com/?ll={Latitude},{Longitude}")));
		}

		public void Navigate ()
		{
			UIApplication.SharedApplication.OpenUrl (new NSUrl (FormattableString.Invariant ($"http://maps.apple.com/?daddr={Latitude},{Longitude}")));
		}
	}

	/// <summary>
	/// A file attached to an event: its name and where it is kept. A picked image or file is kept
	/// in the Attachments folder of the app's files.
	/// </summary>
	public class FileData
	{
		public FileData (JObject json)
		{
			Name = (string)json ["name"];
			Url = new Uri ((string)json ["url"]);
		}

		public FileData (UIImage image) : this (new NSUrl ("image.jpg"), image.AsJPEG ())
		{
		}

		public FileData (NSUrl url, NSData data)
		{
			Name = Path.GetFileName (url.Path);
			var path = Path.Combine (Directories.Base, "Attachments", Guid.NewGuid () + "-" + Name);
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, data.ToArray ());
			Url = new Uri (path);
		}

		public string Name { get; }

		public Uri Url { get; }
	}

	/// <summary>
	/// Names in an attachment's JSON: its title, and the title of the event's note.
	/// </summary>
	public static class MainViewModel
	{
		public const string EVENT_TITLE = "title";

		public const string NOTE_ATTACHMENT_TITLE_EN = "Note";
	}

	/// <summary>
	/// Icons of the attachments menu's items.
	/// </summary>
	public static class ImageNames
	{
		public const string pencil = nameof (pencil), image = nameof (image), video = nameof (video), musicalNote = nameof (musicalNote);
	}
}
