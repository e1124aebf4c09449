using System.Collections.Generic;

namespace Contacts.Standard.Contracts
{
	/// <summary>
	/// The loaded contacts by person id (as text); ContactsHelper fills it on every reload.
	/// </summary>
	public static class LoadingHelper
	{
		public static Dictionary<string, ContactModel> contacts = new Dictionary<string, ContactModel>();
	}
}
