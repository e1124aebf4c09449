namespace LordeZo.Contracts.InAppBilling
{
	/// <summary>
	/// Answers what the user has bought.
	/// </summary>
	public interface IPurchaseResult
	{
	}
}
