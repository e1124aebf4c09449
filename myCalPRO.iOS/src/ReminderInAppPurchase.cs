/*
 * Reminders purchase. It maps the interface's LocalizedPrice onto the base class property and
 * holds permission once Purchased is true.
 */
using myCalPRO.Models;
using Reminders.iOS.InAppPurchase;
using System;
using Utils;

namespace myCalPRO.iOS
{
    /// <summary>
    /// Reminders in-app purchase.
    /// </summary>
    public class ReminderInAppPurchase : BaseReminderInAppPurchase, IInAppPurchase
    {
        public override string Id => "com.dranora.mycalpro.reminder";

        string IInAppPurchase.LocalizedPrice { get => LocalizedPrice; set => LocalizedPrice = value; }

        public string UsageURL => Website.Help.Reminders;

        public string Image => "reminder.png";

        /// <summary>
        /// Held once the reminders are bought.
        /// </summary>
        bool IInAppPurchase.HasPermission => Purchased;

        /// <summary>
        /// Runs completed at once, with no prompt, whether or not the reminders are bought.
        /// </summary>
        void IInAppPurchase.RequestPermission(Action completed)
        {
            completed();
        }
    }
}
