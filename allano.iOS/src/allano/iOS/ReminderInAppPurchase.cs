/*
 * Reminders product for the shared purchase service; Id overrides the base with the store
 * identifier, and the remaining behaviour comes from BaseReminderInAppPurchase.
 */
using System;
using System.Runtime.CompilerServices;
using LordeZo;
using Reminders.iOS.InAppPurchase;
using UIKit;
using Utils;

namespace allano.iOS
{
    public class ReminderInAppPurchase : BaseReminderInAppPurchase, IInAppPurchase
    {
        public override string Id { [MethodImpl(MethodImplOptions.NoInlining)] get; } = "com.allano.reminders";

        public string UsageURL { [MethodImpl(MethodImplOptions.NoInlining)] get; } = "https://help.example/hc/en-us/articles/360033269252";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReminderInAppPurchase()
        {
        }

        /// <summary>
        /// Reads through the interface return the base class price; writes through the interface
        /// are discarded.
        /// </summary>
        string IInAppPurchase.LocalizedPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => LocalizedPrice; [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInAppPurchase.RequestPermission(Action completed)
        {
        }
    }
}
