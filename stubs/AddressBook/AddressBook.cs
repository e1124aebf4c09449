// Stands in for Xamarin.iOS' AddressBook (ABAddressBook, ABPerson, ABRecord, date multi-values):
// a view over the same in-memory contacts as the Contacts stand-in. People added and saved here
// are contacts there and the other way round; a save made elsewhere is announced through
// ExternalChange on the main loop. Access is always granted.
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
		internal ABMultiValueEntry (T value, NSString label, int identifier)
		{
			Value = value;
			Label = label;
			Identifier = identifier;
		}

		public T Value { get; }
		public NSString Label { get; }
		public int Identifier { get; }
	}

	public class ABMultiValue<T> : NSObject, IEnumerable<ABMultiValueEntry<T>>
	{
		internal readonly List<ABMultiValueEntry<T>> Entries = new List<ABMultiValueEntry<T>> ();

		public nint Count => Entries.Count;

		public ABMultiValueEntry<T> this [nint index] => Entries [(int) index];

		public IEnumerator<ABMultiValueEntry<T>> GetEnumerator () => Entries.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public class ABMutableMultiValue<T> : ABMultiValue<T>
	{
		public bool Add (T value, NSString label)
		{
			Entries.Add (new ABMultiValueEntry<T> (value, label, Entries.Count));
			return true;
		}
	}

	public class ABMutableDateTimeMultiValue : ABMutableMultiValue<NSDate>
	{
	}

	public class ABPerson : ABRecord
	{
		ABMultiValue<NSDate> dates;

		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Organization { get; set; }
		public string JobTitle { get; set; }
		public NSDate Birthday { get; set; }

		public ABMultiValue<NSDate> GetDates () => dates;

		public void SetDates (ABMultiValue<NSDate> value) => dates = value;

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
				var dates = new ABMutableDateTimeMultiValue ();
				foreach (var d in contact.Dates)
					dates.Add (ToDate (d.Value), d.Label == null ? null : new NSString (d.Label));
				person.dates = dates;
			}
			return person;
		}

		internal CNContact ToContact ()
		{
			var contact = new CNMutableContact {
				GivenName = FirstName ?? "",
				FamilyName = LastName ?? "",
				OrganizationName = Organization ?? "",
				JobTitle = JobTitle ?? "",
				Birthday = ToComponents (Birthday),
				Dates = (dates ?? new ABMultiValue<NSDate> ())
					.Select (e => new CNLabeledValue<NSDateComponents> (e.Label?.ToString (), ToComponents (e.Value))).ToArray ()
			};
			return contact.CopyAs (new CNContact ());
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

		static NSDateComponents ToComponents (NSDate date)
		{
			if (date == null)
				return null;
			var c = NSCalendar.CurrentCalendar.Components (NSCalendarUnit.Year | NSCalendarUnit.Month | NSCalendarUnit.Day, date);
			if (c.Year == NoYear)
				c.Year = NSDateComponents.Undefined;
			return c;
		}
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
		readonly List<ABPerson> added = new List<ABPerson> ();

		ABAddressBook ()
		{
			CNContactStore.Changed += origin => {
				if (origin != this)
					MainLoop.Post (() => ExternalChange?.Invoke (this, new ExternalChangeEventArgs (this, null)));
			};
		}

		public static ABAuthorizationStatus GetAuthorizationStatus () => ABAuthorizationStatus.Authorized;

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

		// Added people are stored, and get their ids, on Save.
		public void Add (ABRecord record)
		{
			if (record is ABPerson person)
				lock (added)
					added.Add (person);
		}

		public bool HasUnsavedChanges {
			get { lock (added) return added.Count > 0; }
		}

		public void Save ()
		{
			ABPerson [] people;
			lock (added) {
				people = added.ToArray ();
				added.Clear ();
			}
			CNContactStore.Save (this, people.Select<ABPerson, Action<List<CNContact>>> (p => all => {
				var contact = p.ToContact ();
				contact.RecordId = p.Id = CNContactStore.NextRecordId ();
				all.Add (contact);
			}));
		}
	}
}
