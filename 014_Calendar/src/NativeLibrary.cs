namespace Calendar
{
	/// <summary>
	/// Texts the native contact dates carry. EntryRepeatingYearly holds the description a
	/// contact date has when it repeats every year.
	/// </summary>
	public static class NativeLibrary
	{
		public static readonly string [] EntryRepeatingYearly = { "Repeats yearly" };
	}
}
