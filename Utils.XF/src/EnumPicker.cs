/*
 * A picker subclass, generic over T, with only a default constructor.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnumPicker<T> : Picker
	{
		public EnumPicker()
			: base()
		{
		}
	}
}
