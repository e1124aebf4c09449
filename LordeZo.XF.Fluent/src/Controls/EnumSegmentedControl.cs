 /*
  * Segmented control with one segment for each value of the enum T, in the order Enum.GetValues
  * returns them.
  */
 using System;
using System.Linq;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Controls {
	public class EnumSegmentedControl<T> : GenericSegmentedControl< T > where T : struct {
		[MethodImpl( MethodImplOptions.NoInlining )]
		public EnumSegmentedControl() : base()
		{
			// Assigning Items builds the segments at once. A T that is not an enum makes
			// Enum.GetValues throw ArgumentException.
			Items = Enum
					.GetValues( typeof( T ) )
					.Cast< T >()
					.ToList();
		}
	}
}
