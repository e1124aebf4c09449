namespace Contacts
{
	/// <summary>
	/// The device address book as the app delegate keeps it.
	/// </summary>
	public interface IAddressBook : IAddressBookWrapper
	{
	}
}
