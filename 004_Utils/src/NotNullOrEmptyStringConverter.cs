using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// This converter only declares a constructor.
	/// </summary>
	public class NotNullOrEmptyStringConverter : IValueConverter
	{
		public NotNullOrEmptyStringConverter()
			: base()
		{
		}
	}
}
