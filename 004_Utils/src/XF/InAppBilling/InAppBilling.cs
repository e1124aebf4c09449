namespace Utils.XF.InAppBilling
{
	/// <summary>
	/// The app's own billing over the subscription identifiers it is given.
	/// </summary>
	public class InAppBilling : Utils.XF.Contracts.InAppBilling.IPurchaseCallback, LordeZo.Contracts.InAppBilling.IPurchase, LordeZo.Contracts.InAppBilling.IPurchaseCallback
	{
		readonly string[] _subscriptionIdentifiers;

		public InAppBilling(string[] subscriptionIdentifiers)
		{
			_subscriptionIdentifiers = subscriptionIdentifiers;
		}
	}
}
