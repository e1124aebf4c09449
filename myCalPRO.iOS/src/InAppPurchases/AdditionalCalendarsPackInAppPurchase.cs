using Calendar.InAppPurchases;
using allano.Translations;
using myCalPRO.Models;
using System;
using Utils;

namespace myCalPRO.iOS.InAppPurchases
{
    public class AdditionalCalendarsPackInAppPurchase : BaseCalendarPurchase, IInAppPurchase
    {
        private string _localizedPrice;

        public override string Id => "com.dranora.mycalpro.additionalcalendars";

        public string Title => GlobalTranslations.AdditionalCalendars;

        public string Description => GlobalTranslations.AdditionalCalendarsDescription;

        /// <summary>
        /// Write-only; the stored price is not read anywhere in this class.
        /// </summary>
        public string LocalizedPrice { set => _localizedPrice = value; }

        public string UsageURL => Website.Help.EnhancedFeatures;

        public string Image => "additional_calendars_large_xf.png";
        
        /// <summary>
        /// Permission is required while the feature's request does not hold it.
        /// </summary>
        public bool RequiresPermission
        {
            get { return !App.RequiresPermission(Enhancements.ADDITIONAL_CALENDARS_PURCHASE); }
        }

        /// <summary>
        /// The permission is held once the purchase is owned.
        /// </summary>
        public bool HasPermission => Owned;

        /// <summary>
        /// Request permission.
        /// </summary>
        /// <param name="completed"></param>
        public void RequestPermission(Action completed)
        {
            if (!RequiresPermission)
            {
                completed();
            }
            else
            {
                Service.PromptForPermission(this, completed);
            }
        }
    }
}
