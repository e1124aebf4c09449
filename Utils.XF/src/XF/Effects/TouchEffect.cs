using System.Linq.Expressions;
using Xamarin.Forms;

namespace Utils.XF.Effects
{
	/// <summary>
	///     Retrieves <see cref="TouchActionEventArgs" />. Only needed for the actual platform implementation.
	/// </summary>
	public class TouchEffect : RoutingEffect
	{
		/// <summary>
		/// The id must equal the platform's resolution group name plus its exported effect name.
		/// </summary>
		public TouchEffect() : base("Utils." + nameof(TouchEffect))
		{
		}

		public event TouchActionEventHandler TouchAction;
		public bool Capture { set; private get; }
		public bool RecordLocation { set; get; }

		/// <summary>
		/// Element is ignored, and subscribers receive this effect as the sender.
		/// </summary>
		public void OnTouchAction(Element element, TouchActionEventArgs args)
		{
			TouchAction?.Invoke(this, args);
		}
	}
}
