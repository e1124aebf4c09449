using Calendar.Model;
using Calendar.Standard.Helpers;
using Contacts;
using Foundation;
using UIKit;
using Utils;
using Utils.Extensions;
using Xamarin.Forms;
using static Calendar.Color;
using static Calendar.Settings;
using static Utils.App;
using static Utils.StringValues;

namespace Calendar
{
	/// <summary>
	/// The iOS row helper, built on CalendarRowHelper.
	/// </summary>
	public class iOSCalendarRowHelper : CalendarRowHelper, IiOSCalendarRowHelper
	{
		ICalendarHelper _calendarHelper;
	}
}
