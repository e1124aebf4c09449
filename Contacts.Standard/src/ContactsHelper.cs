/*
 * Flattens every contact's labelled dates from the address book into a static list, then projects
 * them onto yearly recurrences within a date range. Reloading happens on ReloadDates or when the
 * address book signals a change, which then raises ContactsChanged.
 */
using System;
using System.Collections.Generic;

namespace Contacts
{
	public partial class ContactsHelper : IContactsHelper
	{
		private IAddressBookWrapper _addressBook;
		/// <summary>
		/// Static, so shared by all instances; empty until the first load.
		/// </summary>
		private static List<ContactDateModel> _contactDates = new List<ContactDateModel>();
		public Action ContactsChanged { get; set; }

		public ContactsHelper(IAddressBookWrapper addressBook)
		{
			this._addressBook = addressBook;
			this._addressBook.AddressBookChanged = OnAddressBookChanged;
		}

		public void ReloadDates()
		{
			LoadAddressBookDates();
		}

		/// <summary>
		/// The contact dates falling between the two dates, each moved to its yearly recurrence
		/// inside the range; a 29 February date is skipped in years without one.
		/// </summary>
		public IEnumerable<ContactDateModel> GetDatesInRange(DateTime fromDate, DateTime toDate)
		{
			var result = new List<ContactDateModel>();
			foreach (var contactDate in _contactDates)
			{
				for (int year = fromDate.Year; year <= toDate.Year; year++)
				{
					if (contactDate.Date.Month == 2 && contactDate.Date.Day == 29 && !DateTime.IsLeapYear(year))
						continue;
					var date = new DateTime(year, contactDate.Date.Month, contactDate.Date.Day);
					// fromDate's time is dropped but toDate's is kept; e.g. range 20 Dec 2023 to 5
					// Jan 2024 with a 1 January date tests 1 Jan 2023 (too early) and 1 Jan 2024
					// (added).
					if (date >= fromDate.Date && date <= toDate)
						result.Add(new ContactDateModel() { Date = date, PersonId = contactDate.PersonId, Label = contactDate.Label });
				}
			}
			return result;
		}

		public List<ContactModel> GetBirthdays(DateTime fromDate, DateTime toDate)
		{
			var result = new List<ContactModel>();
			foreach (var date in GetDatesInRange(fromDate, toDate))
				if (date.Label == "Birthday")
					result.Add(GetContact(date.PersonId));
			return result;
		}

		public ContactModel GetContact(int personId)
		{
			return this._addressBook.GetPerson(personId);
		}

		private void LoadAddressBookDates()
		{
			_contactDates = new List<ContactDateModel>();
			foreach (ContactModel person in this._addressBook.GetPeople())
			{
				// Also caches each person in LoadingHelper.contacts under its id as a string.
				Contacts.Standard.Contracts.LoadingHelper.contacts[person.Id + ""] = person;
				foreach (KeyValuePair<string, List<DateTime>> kvp in person.Dates)
				{
					foreach (var date in kvp.Value)
					{
						_contactDates.Add(new ContactDateModel() { Date = date, PersonId = person.Id, Label = kvp.Key });
					}
				}
			}
		}

		private void OnAddressBookChanged()
		{
			LoadAddressBookDates();
			ContactsChanged?.Invoke();
		}
	}
}
