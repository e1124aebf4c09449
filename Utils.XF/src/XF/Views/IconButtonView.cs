using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Utils.XF
{
	/// <summary>
	/// A bar holding an input and its buttons. Its Name is given, in the page's name scope, to the
	/// entry inside it, so the page finds that entry by the name.
	/// </summary>
	public class IconButtonView : ContentView
	{
		public static readonly BindableProperty StyleIdProperty = StyleIds.StyleIdProperty;

		public string Name { get; set; }

		protected override void OnParentSet()
		{
			base.OnParentSet();
			Element page = Parent;
			while (page != null && !(page is Page))
				page = page.Parent;
			var entry = (Content as Layout<View>)?.Children.OfType<Entry>().FirstOrDefault();
			if (page == null || Name == null || entry == null)
				return;
			if (!(NameScope.GetNameScope(page) is NameScope scope))
				NameScope.SetNameScope(page, scope = new NameScope());
			if (((INameScope)scope).FindByName(Name) == null)
				((INameScope)scope).RegisterName(Name, entry);
		}
	}

	/// <summary>
	/// StyleId as a bindable value, so a style id can come from a dynamic resource.
	/// </summary>
	public static class StyleIds
	{
		public static readonly BindableProperty StyleIdProperty = BindableProperty.CreateAttached("StyleId", typeof(string), typeof(StyleIds), null,
			propertyChanged: (b, o, n) => ((Element)b).StyleId = (string)n);
	}
}
