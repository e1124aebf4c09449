using LordeZo.Contracts.InAppBilling;

namespace LordeZo.InAppBilling
{
	/// <summary>
	/// The app's purchase results over the purchase service it wraps; nothing in the tree asks it
	/// for one.
	/// </summary>
	public class InAppBilling : IPurchaseResult
	{
		public InAppBilling(IPurchase purchase)
		{
		}
	}
}
