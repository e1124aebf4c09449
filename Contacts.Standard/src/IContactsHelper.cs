using System;
using System.Collections.Generic;

namespace Contacts
{
	/// <summary>
	/// ContactsChanged fires after the dates have been reloaded.
	/// </summary>
	public interface IContactsHelper
	{
		IEnumerable<ContactDateModel> GetDatesInRange(DateTime fromDate, DateTime toDate);
		/// <summary>
		/// The contacts whose birthday falls between the two dates.
		/// </summary>
		List<ContactModel> GetBirthdays(DateTime fromDate, DateTime toDate);
		ContactModel GetContact(int personId);
		void ReloadDates();
		Action ContactsChanged { get; set; }
	}
}
