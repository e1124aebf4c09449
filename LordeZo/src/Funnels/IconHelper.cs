namespace LordeZo
{
	/// <summary>
	/// Icon settings set at start-up: FontAwesomeTag is the script tag that loads the Font Awesome kit.
	/// </summary>
	public static class IconHelper
	{
		public static string FontAwesomeTag { get; set; }
	}
}
