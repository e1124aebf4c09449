using System.Collections.Generic;

namespace LordeZo
{
	/// <summary>
	/// Keeps the objects that want loaded events handed to them; one instance for the app.
	/// </summary>
	public class EventHolderService
	{
		readonly HashSet<object> _subscribers = new HashSet<object>();

		public static EventHolderService Instance { get; } = new EventHolderService();

		/// <summary>
		/// The subscriber gets no more events.
		/// </summary>
		public void UnsubscribeEvent(object subscriber)
		{
			lock (_subscribers)
				_subscribers.Remove(subscriber);
		}
	}
}
