using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// This converter only declares a constructor.
	/// </summary>
	public class FlipBoolConverter : IValueConverter
	{
		public FlipBoolConverter()
			: base()
		{
		}
	}
}
