/*
 * Holds one layout's column widths, in column order, and column heights keyed by column index;
 * ColumnStackLayout reads both when it places children.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Utils.XF.Views.ColumnStack
{
	public class LayoutData
	{
		List<double> _colWidths;
		Dictionary<int, double> _colHeight;

		public List<double> ColumnWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _colWidths;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set => _colWidths = value;
		}

		public Dictionary<int, double> ColumnHeights
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _colHeight;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set => _colHeight = value;
		}
	}
}
