namespace LordeZo.Services.Support.Permission.Standard
{
	/// <summary>
	/// The app's access permissions service.
	/// </summary>
	public interface IPermissions
	{
	}
}

namespace LordeZo.Services.Support.Permission.iOS
{
	/// <summary>
	/// The iOS permissions service.
	/// </summary>
	public class iPermissions : LordeZo.Services.Support.Permission.Standard.IPermissions
	{
	}
}
