
/*
 * Fluent setters for common View properties. Each assigns one property and returns the same view
 * typed as its own class, so a chain keeps access to subclass members. The methods that take a set
 * flag assign only when it is true, so a caller can keep one chain and decide on each call whether
 * a property is touched.
 */
using SysCon = System.ComponentModel;
using Xamarin.Forms.Xaml;
using Forms = Xamarin.Forms;
using LordeZo.XF.Fluent.Controls;
using LordeZo.XF.Fluent.Extensions;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Extensions
{
	public static class ViewExtensions
	{

		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnBackgroundColor< T >( this T view, Forms.Color colorValue )
		where T: Forms.View
		{
			view.BackgroundColor = colorValue;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Replaces any existing StyleClass list with a one-element array.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnClass< T >( this T view, string styleClass )
		where T: Forms.View
		{
			view.StyleClass = new[]{ styleClass };
			
			return view;
		}
		
		
		
		/// <summary>
		/// The params array itself becomes StyleClass, so an array the caller passes directly is
		/// the one the view holds.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnClass< T >( this T view, params string[] styleClasses )
		where T: Forms.View
		{
			view.StyleClass = styleClasses;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Appends to the recognizers already present rather than replacing them. An empty call
		/// adds nothing, and a null array throws when the loop starts.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnGestureRecognizers< T >( this T view, params Forms.IGestureRecognizer[] recognizers )
		where T: Forms.View
		{
			foreach ( var recognizer in recognizers )
				view.GestureRecognizers.Add( recognizer );
			
			return view;
		}
		
		
		
		/// <summary>
		/// With set false the view keeps its current HeightRequest; for example,
		/// OnHeightRequest(40, isTall) applies 40 only when isTall is true.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnHeightRequest< T >( this T view, double heightValue, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.HeightRequest = heightValue;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnHorizontalOptions< T >( this T view, Forms.LayoutOptions options )
		where T: Forms.View
		{
			view.HorizontalOptions = options;
			
			return view;
		}
		
		
		
		/// <summary>
		/// An input-transparent view passes touches through to whatever lies beneath it.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnInputTransparent< T >( this T view, bool inputTransparent, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.InputTransparent = inputTransparent;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnIsEnabled< T >( this T view, bool isEnabled, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.IsEnabled = isEnabled;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnMargin< T >( this T view, Forms.Thickness thickness, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.Margin = thickness;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnStyle< T >( this T view, Forms.Style style, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.Style = style;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnVerticalOptions< T >( this T view, Forms.LayoutOptions options )
		where T: Forms.View
		{
			view.VerticalOptions = options;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnVisible< T >( this T view, bool isVisible, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.IsVisible = isVisible;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnWidthRequest< T >( this T view, double widthValue, bool set = true )
		where T: Forms.View
		{
			if ( set )
				view.WidthRequest = widthValue;
			
			return view;
		}
	}
}
