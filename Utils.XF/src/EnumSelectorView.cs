/*
 * Selector view closed over T and string that adds only a default constructor.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnumSelectorView<T> : SelectorView<T, string>
	{
		public EnumSelectorView()
			: base()
		{
		}
	}
}
