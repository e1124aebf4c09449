/*
 * A popup menu item that also holds an attributed name and a draw handler, both settable only.
 */
using Foundation;
using Utils.XF;

namespace Utils
{
	public class MenuItem : PopupMenuItem
	{
		NSAttributedString _formattedName;
		OnDrawEventHandler _onDraw;

		public NSAttributedString FormattedName { set => _formattedName = value; }
		public OnDrawEventHandler OnDraw { set => _onDraw = value; }
	}
}
