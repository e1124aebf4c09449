using Xamarin.Forms;
using LordeZo.XF.Controls.UltraEnums;

namespace LordeZo.XF.Controls.UltraCells
{
	/// <summary>
	/// A view cell with a main text, a detail text and a trailing accessory. By default its view
	/// shows both texts in a row; a cell that sets its own View keeps the texts as properties.
	/// </summary>
	public class UltraViewCell : ViewCell
	{
		public static readonly BindableProperty MainLabelTextProperty = BindableProperty.Create(
			nameof(MainLabelText), typeof(string), typeof(UltraViewCell), null);

		public static readonly BindableProperty DetailLabelTextProperty = BindableProperty.Create(
			nameof(DetailLabelText), typeof(string), typeof(UltraViewCell), null);

		public static readonly BindableProperty AccessoryProperty = BindableProperty.Create(
			nameof(Accessory), typeof(UltraViewCellAccessory), typeof(UltraViewCell), UltraViewCellAccessory.None,
			propertyChanged: (b, o, n) => ((UltraViewCell)b).AccessoryChanged());

		public string MainLabelText { get { return (string)GetValue(MainLabelTextProperty); } set { SetValue(MainLabelTextProperty, value); } }
		public string DetailLabelText { get { return (string)GetValue(DetailLabelTextProperty); } set { SetValue(DetailLabelTextProperty, value); } }
		public UltraViewCellAccessory Accessory { get { return (UltraViewCellAccessory)GetValue(AccessoryProperty); } set { SetValue(AccessoryProperty, value); } }

		/// <summary>
		/// The main text under the name the Ultra cells use.
		/// </summary>
		public string TextField { set { MainLabelText = value; } }

		/// <summary>
		/// The detail text under the name the Ultra cells use.
		/// </summary>
		public string DetailTextField { set { DetailLabelText = value; } }

		public UltraViewCell()
		{
			var main = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
			var detail = new Label { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
			main.SetBinding(Label.TextProperty, new Xamarin.Forms.Binding(nameof(MainLabelText), source: this));
			detail.SetBinding(Label.TextProperty, new Xamarin.Forms.Binding(nameof(DetailLabelText), source: this));
			View = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(15, 0), Children = { main, detail } };
		}

		/// <summary>
		/// Runs after Accessory took a new value; cells that react to the accessory override it.
		/// </summary>
		protected virtual void AccessoryChanged()
		{
		}
	}
}
