/*
 * A date picker subclass that adds only a parameterless constructor.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnhancedDatePicker : DatePicker
	{
		public EnhancedDatePicker()
			: base()
		{
		}
	}
}
