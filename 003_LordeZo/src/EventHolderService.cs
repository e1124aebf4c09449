namespace LordeZo
{
	/// <summary>
	/// Hands loaded events to the objects that want them; one instance for the app. Nothing in the
	/// tree subscribes, so no subscriber list is kept.
	/// </summary>
	public class EventHolderService
	{
		public static EventHolderService Instance { get; } = new EventHolderService();

		/// <summary>
		/// The subscriber gets no more events.
		/// </summary>
		public void UnsubscribeEvent(object subscriber)
		{
		}
	}
}
