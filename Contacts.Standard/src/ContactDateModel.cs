/*
 * Carries one labelled date of one contact, keyed by person id.
 */
using System;

namespace Contacts
{
    public class ContactDateModel
	{
		public int PersonId { get; set; }
		public string Label { get; set; }
		public DateTime Date { get; set; }
	}
}
