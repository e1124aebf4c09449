using System;
using Calendar.Standard.Constants;
using Contacts;
using Foundation;

namespace Calendar.Standard.Domain
{
	/// <summary>
	/// A contact as the calendar refers to it.
	/// </summary>
	public class Person : CNContact
	{
		public string Id => Identifier;
	}

	/// <summary>
	/// A yearly contact date (anniversary or other) shown as an all-day event on the given day.
	/// </summary>
	public class AnniversaryEvent : CalendarEvent
	{
		public AnniversaryEvent (CNContact person, CNLabeledValue<NSDateComponents> date, DateTime day, ContactType type = ContactType.Anniversary)
		{
			CalendarEventType = CalendarEventType.Contact;
			IdString = person.Identifier + ":" + date?.Identifier + ":" + day.ToString ("yyyyMMdd");
			Id = IdString;
			Title = (person.GivenName + " " + person.FamilyName).Trim ();
			StartDate = day.Date;
			EndDate = day.Date.AddDays (1);
			IsAllDay = true;
		}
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

		public BirthdayEvent (CNContact person, DateTime day, bool hasYear)
			: base (person, null, day, ContactType.Birthday)
		{
			IdString = person.Identifier + ":birthday:" + day.ToString ("yyyyMMdd");
			Id = IdString;
		}
	}
}
