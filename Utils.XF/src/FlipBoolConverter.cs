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

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;
	}
}
