/*
 * Holds a contact's name, work details and dates grouped by label, each label mapping to a list.
 */
using System;
using System.Collections.Generic;

namespace Contacts
{
    public class ContactModel
	{
		public int Id { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string JobTitle { get; set; }
		public string Organization { get; set; }
		public Dictionary<string, List<DateTime>> Dates { get; private set; }

		/// <summary>
		/// Takes the first date under the "Birthday" label, or null when that label is absent.
		/// </summary>
		public DateTime? DateOfBirth => Dates.TryGetValue("Birthday", out var dates) ? dates[0] : (DateTime?)null;

		public string DisplayName => (FirstName + " " + LastName).Trim();

		public ContactModel()
		{
			Dates = new Dictionary<string, List<DateTime>>();
		}
	}
}
