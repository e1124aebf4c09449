using Utils;
using Utils.Standard.Container;

namespace LordeZo
{
	/// <summary>
	/// The app's services by role, served from the one container built at start-up.
	/// </summary>
	public class LordeZoDependencyService
	{
		public static LordeZoDependencyService Instance { get; } = new LordeZoDependencyService ();

		public IApplicationHelper Application => DI.Resolve<IApplicationHelper> ();

		public global::Contacts.IContactsHelper Contacts => DI.Resolve<global::Contacts.IContactsHelper> ();

		public global::Calendar.ICalendarAppHelper CalendarApps => DI.Resolve<global::Calendar.ICalendarAppHelper> ();

		public IPageHelper PageHelper => DI.Resolve<IPageHelper> ();

		/// <summary>
		/// The page shown, which puts the app's questions to the user.
		/// </summary>
		public Xamarin.Forms.Page Device => Xamarin.Forms.Application.Current.MainPage;

		/// <summary>
		/// The service translates the app's text keys itself.
		/// </summary>
		public LordeZoDependencyService Localize => this;

		public string Translate (string key) => key.Translate ();
	}
}
