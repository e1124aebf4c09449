/*
 * A Frame subclass that holds the styling shared by the segmented controls: selected colour, text
 * colour and font settings, kept in plain fields. Each setter ignores an unchanged value;
 * otherwise it stores the value and calls the static Reload. That in turn calls the virtual
 * instance Reload, so a subclass can restyle the segments it has already built. The base version
 * of Reload does nothing.
 */
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Controls {
	public class BaseSegmentedControl : Frame
	{
		#region Properties

		private Color _selectedColor;
		private Color _textColor;
		private FontAttributes _fontAttributes;
		private string _fontFamily;
		private double _fontSize;

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void OnSelectedColorChanged( object bindable, object oldValue, object newValue )
		{
			
		}

		public Color SelectedColor
		{
			get => _selectedColor;
			set
			{
				if ( _selectedColor == value || value == null )
					return;

				_selectedColor = value;
				Reload( this, _selectedColor, value );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void OnTextColorChanged( object bindable, object oldValue, object newValue )
		{
			
		}

		public Color TextColor
		{
			get => _textColor;
			set
			{
				if ( _textColor == value || value == null )
					return;

				_textColor = value;
				Reload( this, _textColor, value );
			}
		}

		public FontAttributes FontAttributes
		{
			get => _fontAttributes;
			set
			{
				if ( _fontAttributes == value )
					return;

				_fontAttributes = value;
				Reload( this, _fontAttributes, value );
			}
		}

		public string FontFamily
		{
			get => _fontFamily;
			set
			{
				if ( _fontFamily == value || value == null )
					return;

				// The previous name is saved before it is overwritten, so that Reload receives
				// both the old and the new value.
				var oldFontFamily = _fontFamily;
				_fontFamily = value;
				Reload( this, oldFontFamily, value );
			}
		}

		[TypeConverter( typeof( FontSizeConverter ) )]
		public double FontSize
		{
			get => _fontSize;
			set
			{
				if ( _fontSize == value )
					return;

				_fontSize = value;
				Reload( this, _fontSize, value );
			}
		}

		#endregion

		/// <summary>
		/// Compares its two arguments by object reference. The colours, sizes and attributes the
		/// setters pass are boxed into separate objects, so the call continues. The cast means a
		/// bindable of any other type throws InvalidCastException.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void Reload( BindableObject bindable, object oldValue, object newValue )
		{
			if ( oldValue == newValue )
				return;

			var control = ( BaseSegmentedControl )bindable;
			control.Reload();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected virtual void Reload()
		{
			
		}
	}
}
