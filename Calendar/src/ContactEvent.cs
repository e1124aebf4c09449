using Utils;
using LordeZo;
using Contacts;

namespace Calendar
{
	/// <summary>
	/// An event built from a contact and one of that contact's dates.
	/// </summary>
	public class ContactEvent : BaseEvent
	{
		Contacts.ContactModel _contact;
		Contacts.ContactDateModel _date;

		public ContactEvent(Contacts.ContactModel contact, Contacts.ContactDateModel date)
		{
			_contact = contact;
			_date = date;
			Id = date.PersonId + ":" + date.Label + ":" + date.Date.ToString("yyyyMMdd");
			Title = contact.DisplayName;
			Date = date.Date;
		}

		/// <summary>
		/// The id of the person whose date it is.
		/// </summary>
		public int PersonId => _date.PersonId;
	}
}
