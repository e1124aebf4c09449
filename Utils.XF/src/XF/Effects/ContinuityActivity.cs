namespace Utils.XF.Effects
{
	/// <summary>
	/// A continuity (Handoff) activity of the given activity type. Nothing in the tree reads the
	/// type back or waits for the activity to be continued.
	/// </summary>
	public class ContinuityActivity
	{
		public ContinuityActivity(string activityType)
		{
		}

		/// <summary>
		/// The activity has been continued on another device.
		/// </summary>
		public void Continue()
		{
		}
	}
}
