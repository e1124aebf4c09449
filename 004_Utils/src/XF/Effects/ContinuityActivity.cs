namespace Utils.XF.Effects
{
	/// <summary>
	/// A continuity (Handoff) activity of the given activity type.
	/// </summary>
	public class ContinuityActivity
	{
		public ContinuityActivity(string activityType)
		{
			ActivityType = activityType;
		}

		public string ActivityType { get; }

		/// <summary>
		/// Raised when the activity has been continued on another device.
		/// </summary>
		public event System.EventHandler Continued;

		public void Continue() => Continued?.Invoke(this, System.EventArgs.Empty);
	}
}
