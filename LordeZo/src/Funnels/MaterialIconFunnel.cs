namespace LordeZo
{
	/// <summary>
	/// Funnel for Material Design icons, registered at start-up.
	/// </summary>
	public class MaterialIconFunnel
	{
	}
}
