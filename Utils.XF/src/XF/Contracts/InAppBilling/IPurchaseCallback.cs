namespace Utils.XF.Contracts.InAppBilling
{
	/// <summary>
	/// Told when a purchase made through the Forms billing finishes.
	/// </summary>
	public interface IPurchaseCallback
	{
	}
}
