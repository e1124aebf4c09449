using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// A change for the whole app (what changed and the item it is about), sent through the
	/// MessagingCenter under the change's name to whoever subscribed to it.
	/// </summary>
	public class AppChange
	{
		public enum Change
		{
			EventDetails
		}

		public AppChange(Change kind, object item)
		{
			Kind = kind;
			Item = item;
		}

		public Change Kind { get; }

		public object Item { get; }

		public void Broadcast()
		{
			MessagingCenter.Send(this, Kind.ToString());
		}
	}
}
