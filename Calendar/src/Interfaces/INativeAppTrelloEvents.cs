namespace Calendar
{
	/// <summary>
	/// Fetcher of the Trello app's cards, resolved from a child container when one is registered.
	/// </summary>
	public interface INativeAppTrelloEvents : IEventFetcher
	{
	}
}
