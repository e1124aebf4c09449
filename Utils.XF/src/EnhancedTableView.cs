/*
 * A table view subclass with only a parameterless constructor.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnhancedTableView : TableView
	{
		public EnhancedTableView()
			: base()
		{
		}
	}
}
