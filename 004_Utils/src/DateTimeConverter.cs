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
	}
}
