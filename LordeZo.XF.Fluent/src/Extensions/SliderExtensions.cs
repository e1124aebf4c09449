 /*
  * Fluent helpers that subscribe handlers to a Slider's drag and value events and return the same
  * slider, so calls can be chained while a view is built in code.
  */
 using System;

using SysCon = System.ComponentModel;
using Xamarin.Forms.Xaml;
using Forms = Xamarin.Forms;
using LordeZo.XF.Fluent.Controls;
using LordeZo.XF.Fluent.Extensions;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Extensions
{
	public static class SliderExtensions
	{

		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnDraggingCompleted< T >( this T view, EventHandler handler )
		where T: Forms.Slider
		{
			view.DragCompleted += handler;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Subscribes only when handler is an EventHandler. Any other delegate type leaves
		/// DragCompleted unchanged, and the slider is still returned.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnDraggingCompleted< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.Slider
		{
			if ( handler is EventHandler )
				view.DragCompleted += handler as EventHandler;
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnDraggingStarted< T >( this T view, EventHandler handler )
		where T: Forms.Slider
		{
			view.DragStarted += handler;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Applies the same type check as the DragCompleted overload, but to DragStarted.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnDraggingStarted< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.Slider
		{
			if ( handler is EventHandler )
				view.DragStarted += handler as EventHandler;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Subscribes a wrapping lambda, so the handler cannot later be removed with -= handler. A
		/// null handler is only noticed when the value changes, as a NullReferenceException.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, EventHandler< Forms.ValueChangedEventArgs > handler )
		where T: Forms.Slider
		{
			view.ValueChanged += ( sender, e ) =>
			{
				handler( sender, e );
			};
			
			return view;
		}
		
		
		
		/// <summary>
		/// Only an EventHandler&lt;ValueChangedEventArgs&gt; is subscribed directly; other delegate
		/// types are ignored.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.Slider
		{
			if ( handler is EventHandler< Forms.ValueChangedEventArgs > )
				view.ValueChanged += handler as EventHandler< Forms.ValueChangedEventArgs >;
			
			return view;
		}
	}
}
