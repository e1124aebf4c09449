
/*
 * Fluent setters for the transform properties of any VisualElement; each assigns one value and
 * returns the element so calls can be chained. Unlike the View helpers, these always assign.
 */
using SysCon = System.ComponentModel;
using Xamarin.Forms.Xaml;
using Forms = Xamarin.Forms;
using LordeZo.XF.Fluent.Controls;
using LordeZo.XF.Fluent.Extensions;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Extensions
{
	public static class VisualElementExtensions
	{

		
		
		/// <summary>
		/// AnchorX is a proportion of the width, so 0.5 puts the pivot for rotation and scaling at
		/// the horizontal centre.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnAnchorX< T >( this T view, double anchorX )
		where T: Forms.VisualElement
		{
			view.AnchorX = anchorX;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnAnchorY< T >( this T view, double anchorY )
		where T: Forms.VisualElement
		{
			view.AnchorY = anchorY;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnBackgroundColor< T >( this T view, Forms.Color colorValue )
		where T: Forms.VisualElement
		{
			view.BackgroundColor = colorValue;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Rotation is in degrees around the anchor point set by OnAnchorX and OnAnchorY.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnRotation< T >( this T view, double rotation )
		where T: Forms.VisualElement
		{
			view.Rotation = rotation;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnRotationX< T >( this T view, double rotation )
		where T: Forms.VisualElement
		{
			view.RotationX = rotation;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnRotationY< T >( this T view, double rotation )
		where T: Forms.VisualElement
		{
			view.RotationY = rotation;
			
			return view;
		}
		
		
		
		/// <summary>
		/// ScaleX multiplies the rendered width about the anchor, so 2 doubles it, while layout
		/// still uses the unscaled size.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnScaleX< T >( this T view, double scale )
		where T: Forms.VisualElement
		{
			view.ScaleX = scale;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnScaleY< T >( this T view, double scale )
		where T: Forms.VisualElement
		{
			view.ScaleY = scale;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Translation shifts the element after layout, in device-independent units, without moving
		/// neighbouring elements.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnTranslationX< T >( this T view, double translation )
		where T: Forms.VisualElement
		{
			view.TranslationX = translation;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnTranslationY< T >( this T view, double translation )
		where T: Forms.VisualElement
		{
			view.TranslationY = translation;
			
			return view;
		}
	}
}
