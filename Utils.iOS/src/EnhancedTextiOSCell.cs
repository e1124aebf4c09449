using UIKit;

namespace Utils
{
	/// <summary>
	/// Native cell of an EnhancedTextCell.
	/// </summary>
	public class EnhancedTextiOSCell : UITableViewCell
	{
	}
}
