// Stands in for Xamarin.iOS' AddressBook (ABAddressBook, ABPerson, ABRecord, date multi-values):
// a read-only view over the same in-memory contacts as the Contacts stand-in; a save made there is
// announced through ExternalChange on the main loop. Access is as the Contacts stand-in answers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
		// -1 until the record is saved.
		public int Id { get; internal set; } = -1;
	}

	public class ABMultiValueEntry<T>
	{
		internal ABMultiValueEntry (T value, NSString label)
		{
			Value = value;
			Label = label;
		}

		public T Value { get; }
		public NSString Label { get; }
	}

	public class ABMultiValue<T> : NSObject, IEnumerable<ABMultiValueEntry<T>>
	{
		internal readonly List<ABMultiValueEntry<T>> Entries = new List<ABMultiValueEntry<T>> ();

		public IEnumerator<ABMultiValueEntry<T>> GetEnumerator () => Entries.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public class ABPerson : ABRecord
	{
		ABMultiValue<NSDate> dates;

		public string FirstName { get; internal set; }
		public string LastName { get; internal set; }
		public string Organization { get; internal set; }
		public string JobTitle { get; internal set; }
		public NSDate Birthday { get; internal set; }

		public ABMultiValue<NSDate> GetDates () => dates;

		// Dates without a year are kept in the year 1604, as the address book keeps them.
		const int NoYear = 1604;

		internal static ABPerson FromContact (CNContact contact)
		{
			var person = new ABPerson {
				Id = contact.RecordId,
				FirstName = contact.GivenName,
				LastName = contact.FamilyName,
				Organization = contact.OrganizationName,
				JobTitle = contact.JobTitle,
				Birthday = ToDate (contact.Birthday)
			};
			if (contact.Dates?.Length > 0) {
				person.dates = new ABMultiValue<NSDate> ();
				foreach (var d in contact.Dates)
					person.dates.Entries.Add (new ABMultiValueEntry<NSDate> (ToDate (d.Value), d.Label == null ? null : new NSString (d.Label)));
			}
			return person;
		}

		static NSDate ToDate (NSDateComponents c)
		{
			if (c == null || c.Month == NSDateComponents.Undefined || c.Day == NSDateComponents.Undefined)
				return null;
			var full = (NSDateComponents) c.Copy ();
			if (full.Year == NSDateComponents.Undefined)
				full.Year = NoYear;
			return full.Date;
		}
	}

	public class ExternalChangeEventArgs : EventArgs
	{
	}

	public class ABAddressBook : NSObject
	{
		ABAddressBook ()
		{
			CNContactStore.Changed += () => MainLoop.Post (() => ExternalChange?.Invoke (this, new ExternalChangeEventArgs ()));
		}

		public static ABAuthorizationStatus GetAuthorizationStatus () => (ABAuthorizationStatus) CNContactStore.Authorization;

		/// <summary>
		/// In this stub, Create never fails: it always returns a new book and sets error to null,
		/// whatever the authorization status is. The real ABAddressBook.Create returns null when
		/// the app has no access to the address book.
		/// </summary>
		public static ABAddressBook Create (out NSError error)
		{
			error = null;
			return new ABAddressBook ();
		}

		public event EventHandler<ExternalChangeEventArgs> ExternalChange;

		public ABPerson [] GetPeople ()
		{
			lock (CNContactStore.Stored)
				return CNContactStore.Stored.Select (ABPerson.FromContact).ToArray ();
		}

		public ABPerson GetPerson (int id)
		{
			lock (CNContactStore.Stored)
				return CNContactStore.Stored.Where (c => c.RecordId == id).Select (ABPerson.FromContact).FirstOrDefault ();
		}
	}
}
