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
		/// <summary>
		/// A read-only value that has no setter.
		/// </summary>
		public int PersonId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
	}
}
