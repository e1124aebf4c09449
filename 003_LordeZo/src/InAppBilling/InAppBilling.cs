using LordeZo.Contracts.InAppBilling;

namespace LordeZo.InAppBilling
{
	/// <summary>
	/// The app's purchase results, taken from the purchase service it wraps.
	/// </summary>
	public class InAppBilling : IPurchaseResult
	{
		readonly IPurchase _purchase;

		public InAppBilling(IPurchase purchase)
		{
			_purchase = purchase;
		}
	}
}
