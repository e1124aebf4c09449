namespace LordeZo.Contracts.InAppBilling
{
	/// <summary>
	/// Told when a purchase finishes.
	/// </summary>
	public interface IPurchaseCallback
	{
	}
}
