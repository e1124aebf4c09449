/*
 * A UIView subclass that adds no members of its own.
 */
using CoreGraphics;
using UIKit;


namespace Calendar
{
	public class ViewHeader : UIView
	{
	}
}
