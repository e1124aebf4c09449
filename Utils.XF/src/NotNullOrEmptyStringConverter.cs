using Xamarin.Forms;

namespace Utils
{
	/// <summary>
	/// True for a string that is neither null nor empty; it does not convert back.
	/// </summary>
	public class NotNullOrEmptyStringConverter : IValueConverter
	{
		public NotNullOrEmptyStringConverter()
			: base()
		{
		}

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !string.IsNullOrEmpty(value as string);

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new System.NotSupportedException();
	}
}
