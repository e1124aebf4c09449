namespace LordeZo.Contracts.InAppBilling
{
	/// <summary>
	/// Buys products in the app's store.
	/// </summary>
	public interface IPurchase
	{
	}
}
