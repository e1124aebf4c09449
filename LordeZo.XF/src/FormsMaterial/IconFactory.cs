namespace FormsMaterial
{
	/// <summary>
	/// Makes Material icons; one shared instance.
	/// </summary>
	public class IconFactory
	{
		public static IconFactory Instance { get; } = new IconFactory();
	}
}
