// Stands in for Xamarin.iOS' ContactsUI: the system contact card, a plain controller holding its
// contact (nothing is drawn on this host).
using Contacts;
using UIKit;

namespace ContactsUI
{
	public class CNContactViewController : UIViewController
	{
		public CNContact Contact { get; private set; }

		public static CNContactViewController FromContact (CNContact contact) => new CNContactViewController { Contact = contact };
	}
}
