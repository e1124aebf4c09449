using System.Diagnostics.CodeAnalysis;

namespace LordeZo.XF.Fluent.Extensions
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public static class ListViewExtensions
	{
	}
}
