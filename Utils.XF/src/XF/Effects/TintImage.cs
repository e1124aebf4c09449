using System.Linq.Expressions;
using Xamarin.Forms;

namespace Utils.XF.Effects
{
	/// <summary>
	///     Colours an <see cref="Image" /> using images alpha property.
	/// </summary>
	public class TintImage : RoutingEffect
	{
		/// <summary>
		/// The id must equal the platform's resolution group name plus its exported effect name.
		/// </summary>
		public TintImage() : base("Utils." + nameof(TintImage))
		{
		}

		public Color TintColor { get; set; }
	}
}
