// Stands in for Xamarin.iOS' Contacts framework (CNContactStore, CNContact, CNMutableContact,
// CNSaveRequest, CNContactFetchRequest, CNLabeledValue, CNPhoneNumber, keys and labels): an
// in-memory contact database shared by every store in the process, empty at start, filled through
// ExecuteSaveRequest. Access is granted unless a test sets CNContactStore.Authorization.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace Contacts
{
	public enum CNEntityType
	{
		Contacts
	}

	public enum CNAuthorizationStatus
	{
		NotDetermined,
		Restricted,
		Denied,
		Authorized
	}

	public delegate void CNContactStoreListContactsHandler (CNContact contact, ref bool stop);

	public static class CNContactKey
	{
		public static NSString Identifier { get; } = new NSString ("identifier");
		public static NSString GivenName { get; } = new NSString ("givenName");
		public static NSString FamilyName { get; } = new NSString ("familyName");
		public static NSString OrganizationName { get; } = new NSString ("organizationName");
		public static NSString Birthday { get; } = new NSString ("birthday");
		public static NSString Dates { get; } = new NSString ("dates");
		public static NSString EmailAddresses { get; } = new NSString ("emailAddresses");
		public static NSString PhoneNumbers { get; } = new NSString ("phoneNumbers");
		public static NSString PostalAddresses { get; } = new NSString ("postalAddresses");
		public static NSString UrlAddresses { get; } = new NSString ("urlAddresses");
		public static NSString InstantMessageAddresses { get; } = new NSString ("instantMessageAddresses");
		public static NSString ImageData { get; } = new NSString ("imageData");
		public static NSString ThumbnailImageData { get; } = new NSString ("thumbnailImageData");
	}

	public static class CNLabelDateTime
	{
		public static NSString Anniversary { get; } = new NSString ("_$!<Anniversary>!$_");
	}

	public class CNLabeledValue<ValueType> : NSObject where ValueType : NSObject
	{
		public CNLabeledValue (string label, ValueType value)
		{
			Identifier = Guid.NewGuid ().ToString ().ToUpperInvariant ();
			Label = label;
			Value = value;
		}

		public string Identifier { get; }
		public string Label { get; }
		public ValueType Value { get; }
	}

	public class CNContact : NSObject
	{
		public string Identifier { get; internal set; } = Guid.NewGuid ().ToString ().ToUpperInvariant ();
		public string GivenName { get; internal set; } = "";
		public string FamilyName { get; internal set; } = "";
		public string OrganizationName { get; internal set; } = "";
		public string JobTitle { get; internal set; } = "";
		public NSDateComponents Birthday { get; internal set; }
		public CNLabeledValue<NSDateComponents> [] Dates { get; internal set; } = new CNLabeledValue<NSDateComponents> [0];
		public CNLabeledValue<CNPhoneNumber> [] PhoneNumbers { get; internal set; } = new CNLabeledValue<CNPhoneNumber> [0];
		public CNLabeledValue<NSString> [] EmailAddresses { get; internal set; } = new CNLabeledValue<NSString> [0];

		// The number the address book knows the contact by, given when it is saved.
		internal int RecordId = -1;

		internal CNContact CopyAs (CNContact copy)
		{
			copy.RecordId = RecordId;
			copy.Identifier = Identifier;
			copy.JobTitle = JobTitle;
			copy.GivenName = GivenName;
			copy.FamilyName = FamilyName;
			copy.OrganizationName = OrganizationName;
			copy.Birthday = Birthday;
			copy.Dates = Dates?.ToArray ();
			copy.PhoneNumbers = PhoneNumbers?.ToArray ();
			copy.EmailAddresses = EmailAddresses?.ToArray ();
			return copy;
		}
	}

	public class CNMutableContact : CNContact
	{
		public new string GivenName { get => base.GivenName; set => base.GivenName = value; }
		public new string FamilyName { get => base.FamilyName; set => base.FamilyName = value; }
		public new string OrganizationName { get => base.OrganizationName; set => base.OrganizationName = value; }
		public new string JobTitle { get => base.JobTitle; set => base.JobTitle = value; }
		public new NSDateComponents Birthday { get => base.Birthday; set => base.Birthday = value; }
		public new CNLabeledValue<NSDateComponents> [] Dates { get => base.Dates; set => base.Dates = value; }
		public new CNLabeledValue<CNPhoneNumber> [] PhoneNumbers { get => base.PhoneNumbers; set => base.PhoneNumbers = value; }
		public new CNLabeledValue<NSString> [] EmailAddresses { get => base.EmailAddresses; set => base.EmailAddresses = value; }
	}

	public class CNPhoneNumber : NSObject
	{
		public CNPhoneNumber (string stringValue)
		{
			StringValue = stringValue;
		}

		public string StringValue { get; }
	}

	public class CNContactFetchRequest : NSObject
	{
		// Every contact comes back whole, whatever keys are named.
		public CNContactFetchRequest (params NSString [] keysToFetch)
		{
		}
	}

	public class CNSaveRequest : NSObject
	{
		internal readonly List<Action<List<CNContact>>> Changes = new List<Action<List<CNContact>>> ();

		public void AddContact (CNMutableContact contact, string toContainerWithIdentifier)
		{
			var stored = contact.CopyAs (new CNContact ());
			Changes.Add (all => {
				var saved = stored.CopyAs (new CNContact ());
				saved.RecordId = CNContactStore.NextRecordId ();
				all.Add (saved);
			});
		}

		// For tests (the project saves no contacts): takes a saved contact out again.
		public void DeleteContact (CNMutableContact contact)
		{
			Changes.Add (all => all.RemoveAll (c => c.Identifier == contact.Identifier));
		}
	}

	public class CNContactStore : NSObject
	{
		// The one contact database of the process; the AddressBook stand-in reads and writes it too.
		internal static readonly List<CNContact> Stored = new List<CNContact> ();
		static int lastRecordId;

		// Raised after a save changed the contacts, so the address books can tell their observers.
		internal static event Action Changed;

		internal static int NextRecordId () => System.Threading.Interlocked.Increment (ref lastRecordId);

		// For tests only: the user's (or the device policy's) answer to the contacts access request.
		public static CNAuthorizationStatus Authorization = CNAuthorizationStatus.Authorized;

		public static CNAuthorizationStatus GetAuthorizationStatus (CNEntityType entityType) => Authorization;

		public void RequestAccess (CNEntityType entityType, Action<bool, NSError> completionHandler)
		{
			completionHandler?.Invoke (Authorization == CNAuthorizationStatus.Authorized, null);
		}

		public bool ExecuteSaveRequest (CNSaveRequest saveRequest, out NSError error)
		{
			error = null;
			lock (Stored)
				foreach (var change in saveRequest.Changes)
					change (Stored);
			Changed?.Invoke ();
			return true;
		}

		// Walks copies of the stored contacts in the order they were added.
		public bool EnumerateContacts (CNContactFetchRequest fetchRequest, out NSError error, CNContactStoreListContactsHandler block)
		{
			error = null;
			CNContact [] all;
			lock (Stored)
				all = Stored.Select (c => c.CopyAs (new CNContact ())).ToArray ();
			var stop = false;
			foreach (var contact in all) {
				block (contact, ref stop);
				if (stop)
					break;
			}
			return true;
		}
	}
}
