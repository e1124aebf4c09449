using EventKit;

namespace Calendar.Interfaces
{
	public interface IiOSEventHelper
	{
		/// <summary>
		/// Converts a native EventKit event into the app's Event.
		/// </summary>
		Event GetEvent(EKEvent ev);
	}
}
