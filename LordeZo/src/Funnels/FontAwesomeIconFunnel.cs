namespace LordeZo
{
	/// <summary>
	/// Funnel for Font Awesome icons, registered at start-up.
	/// </summary>
	public class FontAwesomeIconFunnel
	{
	}
}
