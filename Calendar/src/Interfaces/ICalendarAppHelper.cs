namespace Calendar
{
	/// <summary>
	/// App-level calendar services: access state, the app-group copy of events and cached answers.
	/// </summary>
	public interface ICalendarAppHelper
	{
		bool Authorized { get; }

		void SaveToAppGroup ();

		void RefreshCachedResponses ();
	}
}
