using Xamarin.Forms;

namespace Utils.XF.Cells
{
	/// <summary>
	/// Base of the newer cells: the accessory and its tint for the renderer, and a step to the
	/// cell's next component, the page a tap opens.
	/// </summary>
	public class NewBaseViewCell : ViewCell
	{
		public enum AccessoryType
		{
			NoAccessory,
			DisclosureIndicator,
			Checkmark,
			Details
		}

		public AccessoryType Accessory { get; set; }

		/// <summary>
		/// Color.Default means the window's tint.
		/// </summary>
		public Color AccessoryTintColor { get; set; } = Color.Default;

		/// <summary>
		/// The page a tap opens; null when the cell opens none.
		/// </summary>
		protected virtual Page NextComponent => null;

		/// <summary>
		/// Pushes NextComponent on the navigation of the page that holds the cell.
		/// </summary>
		protected void NavigateToNextComponent()
		{
			var page = NextComponent;
			Element holder = Parent;
			while (holder != null && !(holder is Page))
				holder = holder.Parent;
			if (page != null && holder != null)
				((Page)holder).Navigation.PushAsync(page);
		}
	}
}
