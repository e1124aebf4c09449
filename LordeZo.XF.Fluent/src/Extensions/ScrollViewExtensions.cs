/*
 * Declares an empty static class in the Extensions namespace with naming warnings suppressed.
 */
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace
namespace LordeZo.XF.Fluent.Extensions
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public static class ScrollViewExtensions
	{
	}
}
