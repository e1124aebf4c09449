/*
 * View holding a rectangle and a corner radius set through write-only properties and stored in
 * private fields; it draws nothing itself.
 */
using Xamarin.Forms;

namespace Utils.XF.Views
{
	public class PopupBackgroundView : View
	{
		#region			** Properties **

		public Rectangle Rectangle
		{
			set
			{
				_rectangle = value;
			}
		}

		public float CornerRadius
		{
			set
			{
				_cornerRadius = value;
			}
		}

		#endregion 		// Properties

		#region			** State **

		private Rectangle _rectangle;
		private float _cornerRadius;

		#endregion		// State

		#region			** Constructor **

		public PopupBackgroundView():base()
		{
		}

		#endregion 		// Constructor
	}
}
