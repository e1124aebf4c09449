using System.Linq;
using Autofac;
using Utils;
using Utils.Standard;

namespace Reminders.iOS.InAppPurchase
{
  /// <summary>
  /// The stored purchase state the reminder purchase starts from.
  /// </summary>
  public class InAppPurchaseChecks
  {
    /// <summary>
    /// True only when a reminder purchase known to the purchase service is marked purchased.
    /// </summary>
    public bool GetReminderPermission ( )
    {
      IInAppPurchaseService service = AppLib.Container?.ResolveOptional<IInAppPurchaseService> ( );
      return service != null && service.Products.OfType<BaseReminderInAppPurchase> ( ).Any ( p => ( ( IInAppPurchase ) p ).Purchased );
    }
  }
}
