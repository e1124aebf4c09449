using CoreGraphics;

namespace LordeZo
{
	public partial class RGBA
	{
		/// <summary>
		/// The colour as a CoreGraphics colour.
		/// </summary>
		public CGColor CGColor => this.ToUIColor().CGColor;
	}
}
