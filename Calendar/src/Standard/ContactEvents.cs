using System;
using System.Linq;
using Calendar.Standard.Constants;
using Contacts;
using Foundation;
using Utils;

namespace Calendar.Standard.Domain
{
	/// <summary>
	/// A contact as the calendar refers to it, and as its menu calls, messages, mails or shows it.
	/// </summary>
	public class Person : IPerson
	{
		public Person (CNContact contact)
		{
			Contact = contact;
		}

		public CNContact Contact { get; }

		public string Id => Contact.Identifier;

		public string PhoneNumber => Contact.PhoneNumbers?.FirstOrDefault ()?.Value.StringValue;

		public string EmailAddress => Contact.EmailAddresses?.FirstOrDefault ()?.Value?.ToString ();

		public string FullName => (Contact.GivenName + " " + Contact.FamilyName).Trim ();

		/// <summary>
		/// Shows the contact's card.
		/// </summary>
		public void Go ()
		{
			Dialogue.PresentingVC.PresentViewController (ContactsUI.CNContactViewController.FromContact (Contact), true, null);
		}
	}

	/// <summary>
	/// A yearly contact date (anniversary or other) shown as an all-day event on the given day, in
	/// the contact dates' colour, named as the settings say, with the years since the date when it
	/// has a year and ages are shown.
	/// </summary>
	public class AnniversaryEvent : CalendarEvent
	{
		public AnniversaryEvent (CNContact person, CNLabeledValue<NSDateComponents> date, DateTime day, ContactType type = ContactType.Anniversary)
			: this (person, date?.Identifier, date?.Value, day, type)
		{
		}

		protected AnniversaryEvent (CNContact person, string dateId, NSDateComponents date, DateTime day, ContactType type)
		{
			Person = new Person (person);
			CalendarEventType = CalendarEventType.Contact;
			IdString = person.Identifier + ":" + dateId + ":" + day.ToString ("yyyyMMdd");
			Id = IdString;
			StartDate = day.Date;
			EndDate = day.Date.AddDays (1);
			IsAllDay = true;
			Calendar = new Calendar { Type = CalendarType.Birthday, Color = InternalSettings.ContactDatesEventColor };
			var name = InternalSettings.ContactDateEventDisplay switch {
				ContactDateEventDisplay.FirstName => person.GivenName,
				ContactDateEventDisplay.Initials => string.Concat (new [] { person.GivenName, person.FamilyName }.Where (n => n.Length > 0).Select (n => n [0])),
				_ => (person.GivenName + " " + person.FamilyName).Trim ()
			};
			var years = day.Year - date?.Year;
			Title = date == null || date.Year == NSDateComponents.Undefined || !InternalSettings.ShowContactDateEventAge ? name
				: type == ContactType.Birthday ? $"{name} is {years}" : $"{name} ({years})";
		}

		/// <summary>
		/// The contact behind the event.
		/// </summary>
		public Person Person { get; }
	}

	/// <summary>
	/// A contact's birthday on the given day.
	/// </summary>
	public class BirthdayEvent : AnniversaryEvent
	{
		public BirthdayEvent (CNContact person, CNLabeledValue<NSDateComponents> date, DateTime day, ContactType type)
			: base (person, date, day, type)
		{
		}

		/// <summary>
		/// From the contact's birthday field; without a year no age is shown.
		/// </summary>
		public BirthdayEvent (CNContact person, DateTime day, bool hasYear)
			: base (person, "birthday", hasYear ? person.Birthday : null, day, ContactType.Birthday)
		{
		}
	}
}
