/*
 * Defines a box view whose corner radius, border width and border colour are stored as bindable
 * properties. Their CLR properties only set values, so anything that needs them must read through
 * the static property fields. StrokeElement is a plain property and is not bindable.
 */
using LordeZo.XF.Controls.UltraCells;
using Xamarin.Forms;

namespace Utils
{
	public class CircleView : BoxView, ICircleView
	{
		/// <summary>
		/// The element whose background colour outlines the circle; none draws no outline.
		/// </summary>
		public Element StrokeElement { get; set; }

		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(CircleView), 0.0);

		/// <summary>
		/// Defaults are radius 0.0, width 0.0f and Color.Default, so a view with nothing set
		/// carries zero values.
		/// </summary>
		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(CircleView), 0.0f);
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleView), Color.Default);
		public double CornerRadius { set { SetValue(CornerRadiusProperty, value); } }
		public float BorderWidth { set { SetValue(BorderWidthProperty, value); } }
		public Color BorderColor { set { SetValue(BorderColorProperty, value); } }
		public CircleView()
			: base()
		{
		}
	}
}
