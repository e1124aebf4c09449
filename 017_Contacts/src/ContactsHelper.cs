using System;
using System.Collections.Generic;

namespace Contacts
{
	public partial class ContactsHelper : IContactsHelper
	{
		private IAddressBookWrapper _addressBook;
		/// <summary>
		/// The list is static, so every ContactsHelper instance shares it and the last reload wins.
		/// </summary>
		private static List<ContactDateModel> _contactDates = new List<ContactDateModel>();
		public Action ContactsChanged { get; set; }

		public ContactsHelper(IAddressBookWrapper addressBook)
		{
			this._addressBook = addressBook;
			// This assignment replaces any handler the wrapper already held.
			this._addressBook.AddressBookChanged = OnAddressBookChanged;
		}

		public void ReloadDates()
		{
			LoadAddressBookDates();
		}

		private void LoadAddressBookDates()
		{
			// A fresh list replaces the old one rather than clearing it, so a reload never appends
			// duplicates.
			_contactDates = new List<ContactDateModel>();
			List<ContactModel> _people = this._addressBook.GetPeople();
			foreach (ContactModel person in _people)
			{
				foreach (KeyValuePair<string, List<DateTime>> kvp in person.Dates)
				{
					foreach (var date in kvp.Value)
					{
						// One entry per date: a label holding several dates yields several
						// entries.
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
