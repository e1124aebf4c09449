/*
 * Subclasses CalendarHelper and hands the native calendar repository to the base constructor
 * unchanged; it declares an application helper field and two static fields shared by all
 * instances.
 */
using LordeZo;
using EventKit;
using Contacts;
using Foundation;
using Reminder.Standard;
using allano.Translations;
using UIKit;
using Utils;
using Xamarin.Forms;
using static Calendar.Settings;
using Calendar.Standard.Helpers;
using System.Collections.Generic;

namespace Calendar
{
	public class CalendarDemoHelper : CalendarHelper, ICalendarHelper
	{
		public CalendarDemoHelper (Calendar.Repositories.INativeCalendarRepository calendarRepository) : base (calendarRepository)
		{
		}

		private ApplicationHelper _appHelper;
		static bool _setupStarted;
		static List<string> _onlyOnce;
	}
}
