namespace Calendar.Standard
{
	/// <summary>
	/// Tells subscribers what changed: an index (or order) and a name.
	/// </summary>
	public class ChangedArgs
	{
		public ChangedArgs (int index, string name)
		{
			Index = index;
			Name = name;
		}

		public int Index { get; }

		public string Name { get; }
	}
}
