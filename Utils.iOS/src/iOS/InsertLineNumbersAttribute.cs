using System;

namespace Utils.iOS
{
	/// <summary>
	/// Marks a method whose log lines should carry source line numbers; it only marks, it does nothing at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
	public class InsertLineNumbersAttribute : Attribute
	{
	}
}
