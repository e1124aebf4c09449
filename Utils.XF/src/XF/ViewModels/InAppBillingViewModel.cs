namespace Utils.XF
{
	public interface IInAppBillingViewModel
	{
	}

	/// <summary>
	/// View model of the in-app billing screen, one shared instance.
	/// </summary>
	public class InAppBillingViewModel : IInAppBillingViewModel
	{
	}
}
