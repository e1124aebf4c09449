/*
 * Content view whose Background is the _bg object; FromColor and ToColor write that object's
 * colors, so setting them after construction changes the same background.
 */
using Xamarin.Forms;

namespace Utils.XF
{
	public partial class ShadedContentView : ContentView
	{
		#region				** Configuration **

		public Color FromColor { set => _bg.FromColor = value; }
		public Color ToColor { set => _bg.ToColor = value; }

		#endregion			// Configuration

		#region				** Lifecycle **

		public ShadedContentView() : base()
		{
			Background = _bg;
		}

		#endregion			// Lifecycle
	}
}
