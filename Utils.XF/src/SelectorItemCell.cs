namespace Utils
{
	/// <summary>
	/// The item a SelectorGridCell is bound to; Reference is the grid the cell shows it in.
	/// </summary>
	public class SelectorItemCell
	{
		public SelectorGrid Reference { get; set; }
	}
}
