namespace Utils
{
	/// <summary>
	/// One threader shared by the app, registered at start-up.
	/// </summary>
	public class NSThreader
	{
		public static NSThreader Shared { get; } = new NSThreader();
	}
}
