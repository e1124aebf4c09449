/*
 * Wraps the iOS address book for the Xamarin.Forms dependency service: the constructor opens the
 * book once, the query methods turn its people into ContactModel objects, and external changes are
 * passed on to a callback the caller sets. If opening fails, the failure is logged and the wrapper
 * stays usable with no book, so GetPeople returns an empty list, GetPerson returns null and no
 * change callback ever fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AddressBook;
using Foundation;
using Utils.Audit;
using Utils.Logging;

[assembly: Xamarin.Forms.Dependency(typeof(Contacts.AddressBookWrapper))]

namespace Contacts
{
   public class AddressBookWrapper : IAddressBookWrapper, IAddressBook
   {
      private ILogWrapper _log;
      private Action _addressBookChanged;
      /// <summary>
      /// Stays null when opening failed; every query checks it rather than throwing.
      /// </summary>
      private ABAddressBook _addressBook;

      public bool Authorized
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => ABAddressBook.GetAuthorizationStatus() == ABAuthorizationStatus.Authorized;
      }

      public Action AddressBookChanged
      {
         get => this._addressBookChanged;
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this._addressBookChanged = value;
      }

      /// <summary>
      /// Lets the type be created without arguments by building its own logger.
      /// </summary>
      public AddressBookWrapper() : this(new LogWrapper(new Utils.StackTrace.StackTraceDetail()))
      {
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public AddressBookWrapper(ILogWrapper log)
      {
         this._log = log;
         NSError error;
         var addressBook = ABAddressBook.Create(out error);
         // On either failure no handler is attached and the book field remains null.
         if (error != null || addressBook == null)
         {
            this._log.W("Unable to load list of contacts: " + error?.ToString());
            return;
         }
         addressBook.ExternalChange += this.OnExternalChange;
         this._addressBook = addressBook;
      }

      /// <summary>
      /// Every person in the address book, or an empty list when it could not be opened.
      /// </summary>
      public List<ContactModel> GetPeople()
      {
         if (this._addressBook == null)
            return new List<ContactModel>();
         return this._addressBook.GetPeople().Select(ToModel).ToList();
      }

      /// <summary>
      /// The person with this record id, or null when there is none.
      /// </summary>
      public ContactModel GetPerson(int personId)
      {
         var person = this._addressBook?.GetPerson(personId);
         return person == null ? null : ToModel(person);
      }

      /// <summary>
      /// Copies the names and the dated fields; the birthday is kept under the "Birthday" key,
      /// the other dates under their labels.
      /// </summary>
      private static ContactModel ToModel(ABPerson person)
      {
         var model = new ContactModel
         {
            Id = person.Id,
            FirstName = person.FirstName,
            LastName = person.LastName,
            JobTitle = person.JobTitle,
            Organization = person.Organization
         };
         if (person.Birthday != null)
            model.Dates["Birthday"] = new List<DateTime> { ((DateTime)person.Birthday).ToLocalTime() };
         var dates = person.GetDates();
         if (dates != null)
         {
            foreach (var date in dates)
            {
               // Dates without a label share one key, and repeated labels append, so two dates
               // labelled alike give one key holding two entries.
               var label = date.Label?.ToString() ?? string.Empty;
               if (!model.Dates.ContainsKey(label))
                  model.Dates[label] = new List<DateTime>();
               model.Dates[label].Add(((DateTime)date.Value).ToLocalTime());
            }
         }
         return model;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnExternalChange(object sender, ExternalChangeEventArgs e)
      {
         Run.Event("AddressBookWrapper.ExternalChange", () =>
         {
            // Reads the delegate once into a local so a setter clearing it between the null check
            // and the call cannot cause a null invocation.
            var action = this._addressBookChanged;
            if (action == null) return;
            action();
         });
      }
   }
}
