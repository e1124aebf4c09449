using System;
using System.Runtime.CompilerServices;
using AddressBook;
using Foundation;
using Utils.Audit;
using Utils.Logging;

namespace Contacts
{
   /// <summary>
   /// Exposes the address book's authorization state and forwards changes made outside the app to a
   /// single callback.
   /// </summary>
   public class AddressBookWrapper : IAddressBookWrapper
   {
      private ILogWrapper _log;
      private Action _addressBookChanged;

      public bool Authorized
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => ABAddressBook.GetAuthorizationStatus() == ABAuthorizationStatus.Authorized;
      }

      public Action AddressBookChanged
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this._addressBookChanged = value;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public AddressBookWrapper(ILogWrapper log)
      {
         this._log = log;
         NSError error;
         var addressBook = ABAddressBook.Create(out error);
         // Either an error or a null book means no subscription is made, so AddressBookChanged
         // will never fire for this instance.
         if (error != null || addressBook == null)
         {
            this._log.Warning("Unable to load list of contacts: " + error?.ToString());
            return;
         }
         addressBook.ExternalChange += this.OnExternalChange;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void OnExternalChange(object sender, ExternalChangeEventArgs e)
      {
         Run.Event("AddressBookWrapper.ExternalChange", () =>
         {
            // Read into a local so a concurrent set to null cannot cause a null call between the
            // check and the invoke.
            var action = this._addressBookChanged;
            if (action == null) return;
            action();
         });
      }
   }
}
