/*
 * Widgets product registered together with the reminders product; only its store Id is set here,
 * the rest is inherited from BaseWidgetsInAppPurchase.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Utils;
using UIKit;
using LordeZo;
using Calendar.InAppPurchases;

namespace allano.iOS
{
    public class WidgetsInAppPurchase : BaseWidgetsInAppPurchase, IInAppPurchase
    {
        public override string Id { [MethodImpl(MethodImplOptions.NoInlining)] get; } = "com.allano.widgets";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WidgetsInAppPurchase()
        {
        }
    }
}
