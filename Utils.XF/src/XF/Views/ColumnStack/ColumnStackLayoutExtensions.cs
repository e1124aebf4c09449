/*
 * Fluent setters that assign a ColumnStackLayout property through Do and hand back the same view
 * so calls can chain; values still pass through the setters' clamping.
 */
using System.Runtime.CompilerServices;
using LordeZo.XF.Fluent;
using Xamarin.Forms;

namespace Utils.XF.Views.ColumnStack
{
	public static class ColumnStackLayoutExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T Columns<T>(this T view, int value) where T : ColumnStackLayout => view.Do(d => d.Columns = value);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T TappedColumn<T>(this T view, int value) where T : ColumnStackLayout => view.Do(d => d.TappedColumn = value);
	}
}
