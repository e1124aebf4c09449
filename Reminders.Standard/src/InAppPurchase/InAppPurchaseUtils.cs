using System;
using System.Linq;
using Autofac;
using Utils;
using Utils.Standard;

namespace Reminders.iOS.InAppPurchase
{
  /// <summary>
  /// Purchase step in front of the reminder permission request.
  /// </summary>
  public static class InAppPurchaseUtils
  {
    /// <summary>
    /// Calls granted when the reminder purchase is owned, or once buying it succeeds; a failed or
    /// cancelled purchase calls nothing.
    /// </summary>
    public static async void RequestPermission ( string titleKey, string productIdKey, Action granted, object translation, object pageHelperFactory )
    {
      IInAppPurchaseService service = AppLib.Container.Resolve<IInAppPurchaseService> ( );
      IInAppPurchase product = service.Products.OfType<BaseReminderInAppPurchase> ( ).FirstOrDefault ( );
      if ( product == null )
        return;
      if ( product.Purchased || await service.PurchaseProduct ( product.Id ) == PurchaseResult.Succeeded )
        granted ( );
    }
  }
}
