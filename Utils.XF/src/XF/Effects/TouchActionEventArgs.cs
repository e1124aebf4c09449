using System;
using Xamarin.Forms;

namespace Utils.XF.Effects
{
	public enum TouchActionType
	{
		Pressed,
		Moved,
		Released,
		Cancelled
	}

	/// <summary>
	/// One touch: what happened and where, in the element's coordinates.
	/// </summary>
	public class TouchActionEventArgs : EventArgs
	{
		public TouchActionEventArgs(TouchActionType type, Point location)
		{
			Type = type;
			Location = location;
		}

		public TouchActionType Type { get; }

		public Point Location { get; }
	}

	public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
