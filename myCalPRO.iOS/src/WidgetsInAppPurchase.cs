/*
 * Widgets purchase. Only the product Id is set here; the rest comes from BaseWidgetsInAppPurchase.
 */
using Calendar.InAppPurchases;
using Utils;

namespace myCalPRO.iOS
{
    /// <summary>
    /// Widget in-app purchase.
    /// </summary>
    public class WidgetsInAppPurchase : BaseWidgetsInAppPurchase, IInAppPurchase
    {
        public override string Id => "com.dranora.mycalpro.widgets";
    }
}
