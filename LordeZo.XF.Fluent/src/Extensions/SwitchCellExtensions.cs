 /*
  * Fluent helpers for SwitchCell that subscribe to its OnChanged event or set its OnColor, each
  * returning the same cell for chaining. OnOn and OnValueChanged attach to the same event.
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
	public static class SwitchCellExtensions
	{

		
		
		/// <summary>
		/// Wraps the handler in a lambda, so it cannot be detached later by passing the same
		/// handler to -=.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnOn< T >( this T view, EventHandler< Forms.ToggledEventArgs > handler )
		where T: Forms.SwitchCell
		{
			view.OnChanged += ( sender, e ) =>
			{
				handler( sender, e );
			};
			
			return view;
		}
		
		
		
		/// <summary>
		/// Only an EventHandler&lt;ToggledEventArgs&gt; is subscribed; other delegate types are
		/// ignored.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnOn< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.SwitchCell
		{
			if ( handler is EventHandler< Forms.ToggledEventArgs > )
				view.OnChanged += handler as EventHandler< Forms.ToggledEventArgs >;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Assigns the cell's OnColor property.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnTextColor< T >( this T view, Forms.Color colorValue )
		where T: Forms.SwitchCell
		{
			view.OnColor = colorValue;
			
			return view;
		}
		
		
		
		/// <summary>
		/// Makes the same subscription as the lambda form of OnOn.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, EventHandler< Forms.ToggledEventArgs > handler )
		where T: Forms.SwitchCell
		{
			view.OnChanged += ( sender, e ) =>
			{
				handler( sender, e );
			};
			
			return view;
		}
		
		
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.SwitchCell
		{
			if ( handler is EventHandler< Forms.ToggledEventArgs > )
				view.OnChanged += handler as EventHandler< Forms.ToggledEventArgs >;
			
			return view;
		}
	}
}
