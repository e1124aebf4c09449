/*
 * Plain ToolbarItem subtype with no members beyond a constructor that calls the base one.
 */
using Xamarin.Forms;

namespace Utils.XF.Views
{
	public class LeftToolbarItem : ToolbarItem
	{
		public LeftToolbarItem():base()
		{
		}
	}
}
