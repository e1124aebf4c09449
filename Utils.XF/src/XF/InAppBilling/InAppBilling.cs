namespace Utils.XF.InAppBilling
{
	/// <summary>
	/// The app's own billing over the subscription identifiers it is given; nothing in the tree
	/// buys through it.
	/// </summary>
	public class InAppBilling : Utils.XF.Contracts.InAppBilling.IPurchaseCallback, LordeZo.Contracts.InAppBilling.IPurchase, LordeZo.Contracts.InAppBilling.IPurchaseCallback
	{
		public InAppBilling(string[] subscriptionIdentifiers)
		{
		}
	}
}
