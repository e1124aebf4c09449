/*
 * Abstracts the platform address book: listing people, fetching one, authorization, and change
 * notification.
 */
using System;
using System.Collections.Generic;

namespace Contacts
{
	public interface IAddressBookWrapper
	{
		List<ContactModel> GetPeople();
		ContactModel GetPerson(int personId);
		Action AddressBookChanged { get; set; }
		Boolean Authorized { get; }
	}
}
