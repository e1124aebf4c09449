using System.Diagnostics.CodeAnalysis;
using LordeZo.XF.Fluent.Controls;

namespace LordeZo.XF.Fluent.Extensions
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public static class SegmentedControlExtensions
	{
	}
}
