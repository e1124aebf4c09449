/*
 * Converts nullable DateTime values to display strings for bindings and parses them back, using a
 * settable format and a placeholder text that stands for null.
 */
using Xamarin.Forms;

namespace Utils
{
	public class DateTimeConverter : IValueConverter
	{
		private string nullValue;
		private string format;

		/// <summary>
		/// These values are held for conversion and are write-only.
		/// </summary>
		public string NullValue { set { nullValue = value; } }
		public string Format { set { format = value; } }

		public DateTimeConverter()
		{
		}

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
				return nullValue;
			// A null format gives the general date and time pattern.
			return ((System.DateTime)value).ToString(format, culture);
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Only text that exactly equals the placeholder maps back to null.
			if (value == null || (string)value == nullValue)
				return null;
			// Any other text is parsed with the binding culture, and Parse throws FormatException
			// when it cannot read it.
			return System.DateTime.Parse((string)value, culture);
		}
	}
}
