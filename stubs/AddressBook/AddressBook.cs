// Stands in for Xamarin.iOS' AddressBook: the authorization state and the external-change event of
// ABAddressBook over the same in-memory contacts as the Contacts stand-in; a save there is an
// outside change here, announced on the main loop.
using System;
using Contacts;
using Foundation;

namespace AddressBook
{
	public enum ABAuthorizationStatus
	{
		NotDetermined,
		Restricted,
		Denied,
		Authorized
	}

	public class ABRecord : NSObject
	{
	}

	public class ExternalChangeEventArgs : EventArgs
	{
		public ExternalChangeEventArgs (ABAddressBook addressBook, NSDictionary info)
		{
			AddressBook = addressBook;
			Info = info;
		}

		public ABAddressBook AddressBook { get; }
		public NSDictionary Info { get; }
	}

	public class ABAddressBook : NSObject
	{
		ABAddressBook ()
		{
			CNContactStore.Changed += () => MainLoop.Post (() => ExternalChange?.Invoke (this, new ExternalChangeEventArgs (this, null)));
		}

		public static ABAuthorizationStatus GetAuthorizationStatus () => ABAuthorizationStatus.Authorized;

		public static ABAddressBook Create (out NSError error)
		{
			error = null;
			return new ABAddressBook ();
		}

		public event EventHandler<ExternalChangeEventArgs> ExternalChange;
	}
}
