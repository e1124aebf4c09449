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
	}
}
