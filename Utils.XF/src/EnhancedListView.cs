/*
 * List view subclass that recycles elements by default unless a caching strategy is passed, and
 * carries a plain bounce flag.
 */
using Xamarin.Forms;

namespace Utils
{
	public class EnhancedListView : ListView
	{
		bool bounces;

		public bool Bounces
		{
			get => bounces;
			set
			{
				bounces = value;
			}
		}

		public EnhancedListView()
			: base(ListViewCachingStrategy.RecycleElement)
		{
		}

		public EnhancedListView(ListViewCachingStrategy cachingStrategy)
			: base(cachingStrategy)
		{
		}
	}
}
