/*
 * Registers a renderer for every SwitchCell that adds nothing to SwitchCellRenderer beyond a
 * parameterless constructor.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportCell(typeof(Xamarin.Forms.SwitchCell), typeof(Utils.Renderers.UpdatedSwitchCellRenderer))]

namespace Utils.Renderers
{
	public class UpdatedSwitchCellRenderer : SwitchCellRenderer
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public UpdatedSwitchCellRenderer()
		{
		}
	}
}
