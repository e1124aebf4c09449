/*
 * Holds one event's id, title, all-day flag and hex color for the widgets.
 */
namespace Calendar
{
    class AppGroupEvent
    {
		public string id, title;
		public bool allDay;
		public string color;
	}
}
