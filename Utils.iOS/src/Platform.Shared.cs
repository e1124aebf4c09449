/*
 * Exposes the managed ID of whichever thread reads it.
 */
namespace Utils
{
	public static class Platform
	{
		public static int ManagedThreadId => System.Threading.Thread.CurrentThread.ManagedThreadId;
	}
}
