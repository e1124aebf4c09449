using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// Turns a bool into its opposite, both ways.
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
