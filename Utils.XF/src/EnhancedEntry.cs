/*
 * Entry subclass that keeps a camel-case flag and a return-key type through write-only properties.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnhancedEntry : Entry
	{
		bool _camelCase;
		ReturnKeyTypes _returnKey;

		public bool CamelCase { set { _camelCase = value; } }
		public ReturnKeyTypes ReturnKey { set { _returnKey = value; } }

		public EnhancedEntry()
			: base()
		{
		}
	}
}
