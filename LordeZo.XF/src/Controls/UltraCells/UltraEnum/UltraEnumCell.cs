/*
 * Shows a title and the current value of enum T, and opens a picker page on tap. Changing Value
 * rewrites the detail text through AddSpacesBeforeCapitals. The page receives the current value
 * and a callback that writes the picked value back into ValueProperty, which binds two-way by
 * default. Navigation must be assigned before the first tap.
 */
using Xamarin.Forms;
using LordeZo.Controls.Extensions;

namespace LordeZo.XF.Controls.UltraCells.UltraEnum
{
	public class UltraEnumCell<T> : UltraViewCell
		where T: struct
	{
		public static readonly BindableProperty TitleProperty = BindableProperty.Create (
			"Title",
			typeof(string),
			typeof(UltraEnumCell<T>),
			string.Empty,
			propertyChanged: (b, o, n) => ((UltraEnumCell<T>)b).TextField = ((string)n));

		public static readonly BindableProperty ValueProperty = BindableProperty.Create (
			"Value",
			typeof(T),
			typeof(UltraEnumCell<T>),
			default(T),
			propertyChanged: (b, o, n) => ((UltraEnumCell<T>)b).DetailTextField = ((T)n).ToString().AddSpacesBeforeCapitals(),
			defaultBindingMode: BindingMode.TwoWay);
		
		private INavigation _navigation;
		
		public string Title{ set { this.SetValue (TitleProperty, value); } }
		public T Value{ get { return (T)this.GetValue (ValueProperty); } set { this.SetValue (ValueProperty, value); } }
		
		public INavigation Navigation { set { this._navigation = value; } }
		
		public UltraEnumCell()
		{
		}
			
		protected override void OnTapped ()
		{
			_navigation.PushAsync (new UltraEnumPage<T> (Value, SetValue));
		}
		
		/// <summary>
		/// Passed as the Action&lt;T&gt; callback; the method group resolves to this overload
		/// rather than BindableObject.SetValue.
		/// </summary>
		private void SetValue(T value)
		{			
			SetValue (ValueProperty, value);
		}
	}
}
