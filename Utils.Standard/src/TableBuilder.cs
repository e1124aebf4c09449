/*
 * Passing itself as TBuilder lets inherited Then and Thenif return TableBuilder.
 */
using System.Runtime.CompilerServices;

namespace Utils
{
	public class TableBuilder : BaseBuilder<TableBuilder, Table>
	{
	}
}
