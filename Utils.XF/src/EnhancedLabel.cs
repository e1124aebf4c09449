using Xamarin.Forms;

namespace Utils
{
	public class EnhancedLabel : Label
	{
		/// <summary>
		/// False sets None, which also clears any strikethrough.
		/// </summary>
		public bool IsUnderline { set { TextDecorations = value ? TextDecorations.Underline : TextDecorations.None; } }
		/// <summary>
		/// The first line count set multiplies FontSize and the vertical margins by 0.8, so a font
		/// of 20 becomes 16; later sets only change the count.
		/// </summary>
		public int MaxLines { set { if (base.MaxLines < 0) { LineBreakMode = LineBreakMode.WordWrap; LineHeight = 0.8; FontSize *= 0.8; Margin = new Thickness(Margin.Left, Margin.Top * 0.8, Margin.Right, Margin.Bottom * 0.8); } base.MaxLines = value; } }

		/// <summary>
		/// Stored through FrameView's bindable properties, so those values govern this label's
		/// border.
		/// </summary>
		public double CornerRadius { set => SetValue(FrameView.CornerRadiusProperty, value); }
		public float BorderWidth { set => SetValue(FrameView.BorderWidthProperty, value); }
		public Color BorderColor { set => SetValue(FrameView.BorderColorProperty, value); }
	}
}
