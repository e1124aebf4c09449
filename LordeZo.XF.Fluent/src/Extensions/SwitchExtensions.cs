 /*
  * Fluent helpers that attach a handler to a Switch's Toggled event and return the switch for
  * chaining.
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
	public static class SwitchExtensions
	{

		
		
		/// <summary>
		/// The wrapping lambda means the handler cannot be removed later with -= handler.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, EventHandler< Forms.ToggledEventArgs > handler )
		where T: Forms.Switch
		{
			view.Toggled += ( sender, e ) =>
			{
				handler( sender, e );
			};
			
			return view;
		}
		
		
		
		/// <summary>
		/// Subscribes only an EventHandler&lt;ToggledEventArgs&gt;; any other delegate type leaves
		/// Toggled as it was.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static T OnValueChanged< T >( this T view, Delegate handler, bool replaceCurrentHandler )
		where T: Forms.Switch
		{
			if ( handler is EventHandler< Forms.ToggledEventArgs > )
				view.Toggled += handler as EventHandler< Forms.ToggledEventArgs >;
			
			return view;
		}
	}
}
