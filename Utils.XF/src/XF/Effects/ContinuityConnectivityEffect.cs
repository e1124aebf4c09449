using Xamarin.Forms;

namespace Utils.XF.Effects
{
	/// <summary>
	/// Links an element to a continuity (Handoff) connection. The activity waiting to be continued
	/// on another device is kept here until the system reports it continued.
	/// </summary>
	public class ContinuityConnectivityEffect : RoutingEffect
	{
		public ContinuityConnectivityEffect() : base("Utils." + nameof(ContinuityConnectivityEffect))
		{
		}

		public static object ContinuityActivity { get; set; }
	}
}
